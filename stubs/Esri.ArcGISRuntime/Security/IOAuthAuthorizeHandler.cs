// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. The handler a program registers to show the OAuth sign-in page; it answers with the callback's parameters.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Esri.ArcGISRuntime.Security
{
    public interface IOAuthAuthorizeHandler
    {
        Task<IDictionary<string, string>> AuthorizeAsync(Uri serviceUri, Uri authorizeUri, Uri callbackUri);
    }
}
