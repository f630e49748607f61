using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Workspace;
using NLog;
using RazorEngine.Templating;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.UI;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GNSSPlanningsReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral(" \r\n");

            IEnumerable<IGNSSPlanning> plans = (Model.DynamicParameters.Source as IEnumerable<IGNSSPlanning>) ?? Model.Content.GNSSPlannings;

            IUnitSettings usett = Model.DynamicParameters.UnitSettings as IUnitSettings;

            var sorted = plans.OrderBy(p => p.Created).ToList();

            WriteLiteral("<div class=\"topmenu\">");

            this.Write(Resources.GNSSPlanningsReport_Title);

            WriteLiteral("</div>\r\n<div class=\"topbox\">  \r\n        <div class=\"topbox_Site\">\r\n            ");

            Write(Include("Reports/Cartographics/TopSiteLabel"));

            WriteLiteral(" \r\n        </div>\r\n           \r\n        <div class=\"topbox_details\">");

            Write(Include("Reports/GNSSPlannings/DetailPartial", Model.WithParameters(new { date = Resources.GNSSPlanningsReport_Title })));

            WriteLiteral("</div>\r\n        <div class=\"topbox_details\">");

            Write(Include("Reports/GNSSPlannings/StaticLetterPartial"));

            WriteLiteral("</div>\r\n");

            foreach (var group in sorted.GroupBy(p => p.Site))
            {
                if (!group.Any())
                {
                    continue;
                }

                WriteLiteral(" \r\n");
                WriteLiteral("<div class=\"topbox_details\">");
                Write(Resources.GNSSPlanningReport_Site);
                WriteLiteral(": ");
                Write(group.Key.FeatureId);
                WriteLiteral("</div>\r\n");

                var sites = new EntitySet<IEntity>();
                sites.AddIfNotNull(group.Key as IEntity);

                foreach (var planning in group)
                {
                    if (planning.SecondarySites != null)
                    {
                        sites.AddRange(planning.SecondarySites.OfType<IEntity>());
                    }
                }

                string mapData = String.Empty;

                var pServices = SettingGovernor.Get<ServiceSettings>().Current.GeospatialServices ?? new List<IGeospatialServiceSettings>();
                var service = pServices.FirstOrDefault(s => ServiceManager.Instance.IsPredefinedService(s) && s.Name.ToLower().Contains("map"));
                if (service != null && !string.IsNullOrEmpty(service.ProviderSite))
                {
                    var request = (HttpWebRequest)WebRequest.Create(service.ProviderSite);

                    request.Timeout = 5000;

                    try
                    {
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                        using (response)
                        {
                            if (response != null)
                            {
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    mapData = Convert.ToBase64String(Map.GetImageData(sites, 800, 500, service));

                                    mapData = "data:image/" + "png" + ";base64," + mapData;

                                    WriteLiteral("<div class=\"topbox_map\"><img src=\"");
                                    Write(mapData);
                                    WriteLiteral("\" /></div>\r\n");
                                }
                            }
                        }
                    }
                    catch (WebException ex)
                    {
                        LogManager.GetCurrentClassLogger().Error(ex);
                    }
                }

                WriteLiteral(" \r\n");

                foreach (var planning in group)
                {
                    Write(Include("Reports/GNSSPlannings/SubReports/SubTable_GNSSPlanning", Model.WithParameters(new { planning = planning, unitSettings = usett })));
                }
            }

            WriteLiteral("</div>\r\n");
        }
    }
}
#pragma warning restore 1591
