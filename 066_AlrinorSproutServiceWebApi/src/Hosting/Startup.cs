using Alrinor.Sprout.Service.WebApi.Controllers;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Workspace;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Sprout.Service.WebApi.Hosting
{
    /// <summary>
    /// The local web API's host: the controllers of this assembly over the program's active workspace session, the open
    /// documents and access-control contexts in memory, and the session state that holds a caller's licence.
    /// </summary>
    public sealed class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            services.Configure<RouteOptions>(options => options.ConstraintMap["ApiVersion"] = typeof(ApiVersionRouteConstraint));
            services.AddSingleton<IResourceManager<IPerspective>>(new ResourceManager<IPerspective>());
            services.AddSingleton<IResourceManager<IAccessControlContext>>(new ResourceManager<IAccessControlContext>());
            services.AddDistributedMemoryCache();
            services.AddSession();
            // The controllers need no views: AddMvc's Razor view engine fails to load beside the newer Razor that the desktop
            // program carries for its report templates.
            services.AddMvcCore().AddJsonFormatters().AddDataAnnotations().AddApplicationPart(typeof(WebApiController).Assembly).SetCompatibilityVersion(CompatibilityVersion.Version_2_2);
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseSession();
            app.UseMvc();
        }
    }
}
