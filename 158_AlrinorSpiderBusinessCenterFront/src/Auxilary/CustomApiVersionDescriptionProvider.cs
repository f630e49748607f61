using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.Options;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal sealed class CustomApiVersionDescriptionProvider : IApiDescriptionProvider
    {
        private readonly IOptions<ApiExplorerOptions> _options;

        // Swagger calls providers with order smaller than 10
        public int Order => -10;


        public CustomApiVersionDescriptionProvider(IOptions<ApiExplorerOptions> options)
        {
            _options = options;
        }


        public void OnProvidersExecuting(ApiDescriptionProviderContext context)
        {
        }


        public void OnProvidersExecuted(ApiDescriptionProviderContext context)
        {
            // Api description with the default version is added as usual, but additionally, api description with "identical" content 
            // is being added, but just w/o version, so that the default version endpoint is hit,
            // whenever a user calls endpoints w/o version.

            // BE THANKFUL TO https://github.com/Microsoft/aspnet-api-versioning/issues/316 FOR SHOWING
            // HOW TO IMPLEMENT THIS HACK !!!!!!!!!
            // IN GENERAL THE ASP VERSIONING GITHUB IS VERY INFORMATIVE SOURCE AS WELL.

            var versionString = SbcApiHttpService.FormatVersion(_options.Value.DefaultApiVersion) + "/";

            // The snapshot lets context.Results be added to while it is being enumerated.
            var arrayOfDescriptions = context.Results.ToArray();
            foreach (var apiDescription in arrayOfDescriptions.Where(d => d.GetApiVersion() == _options.Value.DefaultApiVersion))
            {
                var cloned = apiDescription.Clone();
                // The cloned descriptions are grouped under vLatest so Swagger can list the
                // unversioned routes separately.
                cloned.GroupName = "vLatest";
                cloned.SetApiVersion(apiDescription.GetApiVersion());

                // Only paths that start with the default version prefix are cloned. For example,
                // with prefix v10.0/, v10.0/users becomes users.
                if (apiDescription.RelativePath.StartsWith(versionString))
                {
                    cloned.RelativePath = apiDescription.RelativePath.Substring(versionString.Length);
                    context.Results.Add(cloned);
                }
            }
        }
    }
}
