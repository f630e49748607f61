#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    #line 1 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    using Alrinor.Sprout.Dom.Extended;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    
    #line default
    #line hidden
    using System;
    
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    #line 6 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
    public class ReportSectionStakeoutReferenceLine : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
                private static Alrinor.Sprout.Dom.Features.ILine GetReferenceLine(
                    object stakeoutApplication)
        {
            {
                Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutParameter stakeoutParameter = 
               ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication)stakeoutApplication).Parameter;
                if (stakeoutParameter == null)
                {
                    return null;
                }

                var staticReferenceLine = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutReferenceFeatureParameter);
                if (staticReferenceLine != null)
                {
                    return staticReferenceLine.ReferenceFeature as Alrinor.Sprout.Dom.Features.ILine;
                }

                var lineSegment = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutLineSegmentParameter);
                if (lineSegment != null && lineSegment.StartPosition != null && lineSegment.EndPosition != null)
                {

                    var line = new Sprout.Geometry.Shapes.LineSegment(Geometry.Contracts.DimensionKind.XYZ)
                    {
                        Start = new TechnicalPoint
                        {
                            AbstractPoint = new AbstractPoint(string.IsNullOrEmpty(lineSegment.StartPointId) ? Alrinor.Sprout.Reporting.Properties.Resources.NotAvailable : lineSegment.StartPointId),
                            Position = new Position(lineSegment.StartPosition)
                        },
                        End = new TechnicalPoint
                        {
                            AbstractPoint = new AbstractPoint(string.IsNullOrEmpty(lineSegment.EndPointId) ? Alrinor.Sprout.Reporting.Properties.Resources.NotAvailable : lineSegment.EndPointId),
                            Position = new Position(lineSegment.EndPosition)
                        }
                    };

                    return new Alrinor.Sprout.Dom.Features.Line
                    {
                        FeatureId = lineSegment.FeatureId,
                        Shape = line,
                        DateTime = ((Alrinor.Sprout.Dom.IApplication)stakeoutApplication).DateTime
                    };
                }

                var arc = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter);
                if (arc != null && arc.StartPosition != null && arc.MidPosition != null && arc.EndPosition != null)
                {

                    var start = new Alrinor.Sprout.Dom.TechnicalPoint
                    {
                        AbstractPoint = new AbstractPoint(string.IsNullOrEmpty(arc.StartPointId) ? Alrinor.Sprout.Reporting.Properties.Resources.NotAvailable : arc.StartPointId),
                        Position = new Position(arc.StartPosition)
                    };


                    var end = new Alrinor.Sprout.Dom.TechnicalPoint
                    {
                        AbstractPoint = new AbstractPoint(string.IsNullOrEmpty(arc.EndPointId) ? Alrinor.Sprout.Reporting.Properties.Resources.NotAvailable : arc.EndPointId),
                        Position = new Position(arc.EndPosition)
                    };


                    var mid = new Alrinor.Sprout.Dom.TechnicalPoint
                    {
                        AbstractPoint = new AbstractPoint(string.IsNullOrEmpty(arc.MidPointId) ? Alrinor.Sprout.Reporting.Properties.Resources.NotAvailable : arc.MidPointId),
                        Position = new Position(arc.MidPosition)
                    };

                    return new Alrinor.Sprout.Dom.Features.Line
                    {
                        FeatureId = arc.FeatureId,
                        Shape = new Geometry.Shapes.Arc(start, mid, end, Geometry.Contracts.DimensionKind.XYZ),
                        DateTime = ((Alrinor.Sprout.Dom.IApplication)stakeoutApplication).DateTime
                    };
                }
            }
            return null;
        }



        private static bool TryGetAdditionalShifts(object stakeoutParameter, out double horizontal, out double vertical, out double rotation)
        {
            horizontal = double.NaN;
            vertical = double.NaN;
            rotation = double.NaN;

            if (stakeoutParameter == null)
            {
                return false;
            }

            {
                var staticReferenceLine = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutReferenceFeatureParameter);
                if (staticReferenceLine != null)
                {
                    horizontal = staticReferenceLine.Offset;
                    vertical = staticReferenceLine.HeightOffset;
                    return true;
                }

                var linesegment = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutLineSegmentParameter);
                if (linesegment != null)
                {
                    horizontal = linesegment.Offset;
                    vertical = linesegment.HeightOffset;

                    if (string.IsNullOrEmpty(linesegment.StartPointId) || string.IsNullOrEmpty(linesegment.EndPointId))
                    {
                        rotation = linesegment.Azimuth;
                    }

                    return true;
                }

                var arc = (stakeoutParameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutArcParameter);
                if (arc != null)
                {
                    horizontal = arc.Offset;
                    vertical = arc.HeightOffset;
                    return true;
                }

            }

            return false;
        }

        public override void Execute()
        {
            {
                WriteLiteral("        ");

                
                #line 170 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
                var stakeoutApplication = Model.DynamicParameters.StakeoutApplication as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication;

                var unitSettings = Model.DynamicParameters.UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;

                var stakeoutParameter = (Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutParameter)stakeoutApplication.Parameter;

                if (stakeoutParameter == null)
                {
                    return;
                }

                
                #line default
                #line hidden
                WriteLiteral("        ");

                WriteLiteral("\r\n");

                
                #line 182 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
                var line = (Alrinor.Sprout.Dom.Features.ILine)GetReferenceLine(stakeoutApplication);

                if (line == null)
                {
                    return;
                }

                List<Alrinor.Sprout.Dom.ITechnicalPoint> points;

                var blockDescription = string.Empty;

                var referenceLineStakeoutResult = (stakeoutApplication.Results.OfType<Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult>().FirstOrDefault());

                if (referenceLineStakeoutResult != null && referenceLineStakeoutResult.SegmentId >= 0)
                {
                    blockDescription = (", " + Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_SegmentId + " " + (referenceLineStakeoutResult.SegmentId + 1));
                }

                var isTransient = Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransientNoThrow((Alrinor.Sprout.Model.IMetadataProvider)line);

                if (isTransient)
                {
                    Write(Include("ReportSectionTransientLine", Model.WithParameters(new
                    {
                        Line = line,
                        UnitSettings = unitSettings,
                        Title = Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_ReferenceLineId,
                        BlockDescription = blockDescription
                    })));
                }
                else
                {
                    Write(Include("ReportSectionLine", Model.WithParameters(new
                    {
                        Line = line,
                        UnitSettings = unitSettings,
                        Title = Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_ReferenceLineId
                    })));
                }

                if (line.Shape != null)
                {
                    points = line.Shape.QueryTechnicalPoints().ToList();

                
                #line default
                #line hidden
                
                #line 211 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
                Write(Include
                    (
                        "ReportSectionTechnicalPoints",
                        Model.WithParameters(new
                        {
                            Points = points,
                            Line = line,
                            UnitSettings = unitSettings,
                            Link = Alrinor.Sprout.Model.MetadataProviderExtensions.IsTransientNoThrow((Alrinor.Sprout.Model.IMetadataProvider)line)
                        })
                    ));

                
                #line default
                #line hidden

                var horizontalOffset = double.NaN;
                var verticalOffset = double.NaN;
                var rotation = double.NaN;

                
                #line 229 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
                    if (TryGetAdditionalShifts(stakeoutParameter, out horizontalOffset, out verticalOffset, out rotation))
                    {

                
                #line default
                #line hidden
                WriteLiteral("\r\n        <h3>");

                
                #line 232 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_AdditionalShifts);

                
                #line default
                #line hidden
                WriteLiteral("</h3>\r\n        <p>\r\n");

                if (!double.IsNaN(horizontalOffset))
                {
                    WriteLiteral("            <span>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Horizontal);
                    WriteLiteral(":</span>\r\n");
                }

                WriteLiteral("        ");

                if (!double.IsNaN(horizontalOffset))
                {
                    WriteLiteral("            <span>");
                    Write(Format.AsDistance(horizontalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral("</span>\r\n");
                }

                WriteLiteral("            <br />\r\n");

                if (!double.IsNaN(verticalOffset))
                {
                    WriteLiteral("            <span>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Vertical);
                    WriteLiteral(":</span>\r\n");
                }

                WriteLiteral("        ");

                if (!double.IsNaN(verticalOffset))
                {
                    WriteLiteral("            <span>");
                    Write(Format.AsDistance(verticalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral("</span>\r\n");
                }

                WriteLiteral("            <br />\r\n");

                if (!double.IsNaN(rotation))
                {
                    WriteLiteral("            <span>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Rotation);
                    WriteLiteral(":</span>\r\n");
                }

                WriteLiteral("        ");

                if (!double.IsNaN(rotation))
                {
                    WriteLiteral("            <span>");
                    Write(Format.AsAngle(rotation, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
                    WriteLiteral("</span>\r\n");
                }

                WriteLiteral("        </p>\r\n");

                
                #line 257 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
                    }
                }

                
                #line default
                #line hidden
                WriteLiteral("\r\n");
                
                #line 284 "..\..\Reports\ReportSectionStakeoutReferenceLine.cshtml"
   
            }
        }

        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
