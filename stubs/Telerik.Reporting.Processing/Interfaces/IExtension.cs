// Stand-in for the reporting engine's extension (plug-in) contract (Telerik.Reporting.Interfaces.IExtension); plain form, only the members the paging and
// rendering parts in this repository use.
using System;
using System.Collections;

namespace Telerik.Reporting.Interfaces
{
    public interface IExtension : IDisposable
    {
        void Initialize(Hashtable deviceInfo);
    }
}
