using System.CodeDom.Compiler;
using System.IO;
using RazorEngine.Templating;
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ProjectInformation : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            WriteLiteral("\r\n");

            if (Model.ProjectInformation == null)
            {
                return;
            }

            var transformationSet = Model.TransformationSetProvider == null ? null : Model.TransformationSetProvider.Master;

            var coordinateSystemName = transformationSet == null ? Alrinor.Sprout.Dom.Properties.Resources.TransformationSetKind_None : transformationSet.Name;

            var horizontalSpaceBetweenItems = 3;

            var websiteWidth = 30;

            var statementWidth = 120;

            WriteLiteral("\r\n<h1 class=\"report-section\">");

            Write(Resources.ReportSection_ProjectInformation_Title);

            WriteLiteral("</h1>\r\n<table>\r\n\t<tbody>\r\n\t\t<tr>\r\n\t\t\t<th>");

            Write(Resources.ReportSection_ProjectInformation_General);

            WriteLiteral("</th>\r\n\t\t\t<td></td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ProjectName);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(Model.ProjectInformation.Name);

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ProjectOwner);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.ProjectInformation.ProjectOwner))
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.ProjectOwner);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_LeadSurveyor);

            WriteLiteral("</td>\r\n");

            if (string.IsNullOrEmpty(Model.ProjectInformation.SurveyorName))
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.SurveyorName);

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_DateCreated);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(Format.AsDateTime(Model.ProjectInformation.Created));

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_LastAccessed);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(Format.AsDateTime(Model.ProjectInformation.LastModified));

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ApplicationSoftware);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(Model.ApplicationInformation.ProductName);

            WriteLiteral(" ");

            Write(Model.ApplicationInformation.Version);

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t</tbody>\r\n</table>\r\n\r\n<table>\r\n\t<tbody>\r\n\t\t" +
"<tr>\r\n\t\t\t<th>");

            Write(Resources.ReportSection_ProjectInformation_CustomerDetails);

            WriteLiteral("</th>\r\n\t\t\t<td></td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_CustomerName);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.ProjectInformation.CustomerId))
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.CustomerId);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ContactPerson);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.ProjectInformation.CustomerContactPerson))
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.CustomerContactPerson);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Number);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.ProjectInformation.CustomerContactNumber))
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.CustomerContactNumber);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Email);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.ProjectInformation.CustomerEmail))
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.CustomerEmail);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Skype);

            WriteLiteral("</td>\r\n");

            if (string.IsNullOrEmpty(Model.ProjectInformation.CustomerSkype))
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.CustomerSkype);

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Website);

            WriteLiteral("</td>\r\n");

            WriteLiteral("\t\t\r\n");

            if (string.IsNullOrEmpty(Model.ProjectInformation.CustomerWebsite))
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                string wrappedWebsite = MiscHelper.WrapText(Model.ProjectInformation.CustomerWebsite, horizontalSpaceBetweenItems, websiteWidth);

                if (MiscHelper.IsValidUrl(Model.ProjectInformation.CustomerWebsite))
                {
                    if (Model.ProjectInformation.CustomerWebsite.ToLower().StartsWith("http://")
                        || Model.ProjectInformation.CustomerWebsite.ToLower().StartsWith("https://"))
                    {
                        WriteLiteral("\t\t\t<td><a href=\"");

                        Write(Model.ProjectInformation.CustomerWebsite);

                        WriteLiteral("\">");

                        Write(wrappedWebsite);

                        WriteLiteral("</a></td>\r\n");
                    }
                    else if (Model.ProjectInformation.CustomerWebsite.ToLower().StartsWith("www."))
                    {
                        string website = "http://" + Model.ProjectInformation.CustomerWebsite;

                        WriteLiteral("\t\t\t<td><a href=\"");

                        Write(website);

                        WriteLiteral("\">");

                        Write(wrappedWebsite);

                        WriteLiteral("</a></td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("\t\t\t<td>");

                        Write(wrappedWebsite);

                        WriteLiteral("</td>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("\t\t\t<td>");

                    Write(wrappedWebsite.ToString());

                    WriteLiteral("</td>\r\n");
                }
            }

            WriteLiteral("\t\t</tr>\r\n\t</tbody>\r\n</table>\r\n\r\n<table>\r\n\t<tbody>\r\n\t\t" +
"<tr>\r\n\t\t\t<th>");

            Write(Resources.ReportSection_ProjectInformation_CoordinateSystem);

            WriteLiteral("</th>\r\n\t\t\t<td></td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_CoordinateSystemName);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(coordinateSystemName);

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_TransformationType);

            WriteLiteral("</td>\r\n");

            if (transformationSet == null)
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write(Format.AsEnum(transformationSet.TransformationSetKind));

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ResidualDistribution);

            WriteLiteral("</td>\r\n");

            if (transformationSet == null)
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write(Format.AsEnum(transformationSet.ResidualDistributionKind));

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Ellipsoid);

            WriteLiteral("</td>\r\n");

            if (transformationSet != null && transformationSet.Ellipsoid != null)
            {
                WriteLiteral("\t\t\t<td>");

                Write(transformationSet.Ellipsoid.Name);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_ProjectionType);

            WriteLiteral("</td>\r\n");

            if (transformationSet != null && transformationSet.Projection != null)
            {
                WriteLiteral("\t\t\t<td>");

                Write(transformationSet.Projection.Kind());

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_GeoidModel);

            WriteLiteral("</td>\r\n");

            if (transformationSet != null && transformationSet.GeoidModel != null)
            {
                WriteLiteral("\t\t\t<td>");

                Write(transformationSet.GeoidModel.Name);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_CscsModel);

            WriteLiteral("</td>\r\n");

            if (transformationSet != null && transformationSet.CscsModel != null)
            {
                WriteLiteral("\t\t\t<td>");

                Write(transformationSet.CscsModel.Name);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t</tbody>\r\n</table>\r\n\r\n<table>\r\n\t<tbody>\r\n\t\t" +
"<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Path);

            WriteLiteral("</td>\r\n\t\t\t<td>");

            Write(MiscHelper.WrapText(Model.DatabaseLocation, horizontalSpaceBetweenItems, statementWidth));

            WriteLiteral("</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Size);

            WriteLiteral("</td>\r\n");

            if (!string.IsNullOrEmpty(Model.DatabaseLocation) && File.Exists(Model.DatabaseLocation))
            {
                var sizeInMegaBytes = new FileInfo(Model.DatabaseLocation).Length / (double) (1024 * 1024);

                WriteLiteral("\t\t\t<td>");

                Write(Format.AsNumberWith1DecimalPlace(sizeInMegaBytes));

                WriteLiteral(" ");

                Write(Resources.Report_Unit_MegaBytes_Abbreviated);

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td>");

            Write(Resources.ReportSection_ProjectInformation_Comments);

            WriteLiteral("</td>\r\n");

            if (string.IsNullOrEmpty(Model.ProjectInformation.Comments))
            {
                WriteLiteral("\t\t\t<td>");

                Write("");

                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("\t\t\t<td>");

                Write(Model.ProjectInformation.Comments);

                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("\t\t</tr>\r\n\t</tbody>\r\n</table>\r\n");
        }

        public ProjectInformation()
        {
        }
    }
}
#pragma warning restore 1591
