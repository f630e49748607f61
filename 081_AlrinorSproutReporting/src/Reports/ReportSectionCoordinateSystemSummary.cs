namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Dom;

    #pragma warning disable 1591


    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCoordinateSystemSummary : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden
#pragma warning disable 1591

        public override void Execute()
        {
            WriteLiteral("\r\n");

            WriteLiteral("\r\n");

            Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.DynamicParameters.CoordinateSystemUnits;
            Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind transformationSetKind = transformationSet.TransformationSetKind;
            string transformationTypeString = transformationSet.DatumTransformation != null || transformationSet.ProjectedTransformation != null
                    ? Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(transformationSet.TransformationSetKind)
                    : Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None;
            string transformationName = Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None;
            switch (transformationSetKind)
            {
            case Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Datum:
            {
                if (transformationSet.DatumTransformation != null)
                {
                    transformationName = ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation)(transformationSet.DatumTransformation)).Name;
                }
                break;
            }
            case Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Projected:
            case Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind.Combined:
            {
                if (transformationSet.ProjectedTransformation != null)
                {
                    transformationName = transformationSet.ProjectedTransformation.Name;
                }
                break;
            }
            default:
                break;
            }

            WriteLiteral("\r\n");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Summary);

            WriteLiteral("\r\n<p>\r\n    <dl class=\"dl-horizontal\">\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Transformation);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationName);

            WriteLiteral("</dd>\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_TransformationType);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationTypeString);

            WriteLiteral("</dd>\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_ResidualDistribution);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(Alrinor.Sprout.Utility.ResourceProvider.GetResourceStringByType(transformationSet.ResidualDistributionKind.ToString(), transformationSet.ResidualDistributionKind.GetType()));

            WriteLiteral("</dd>\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Ellipsoid);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationSet.Ellipsoid == null
                    ? Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None
                    : transformationSet.Ellipsoid.Name);

            WriteLiteral("</dd>\r\n\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationSet.Projection == null
                    ? Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None
                    : transformationSet.Projection.Name);

            WriteLiteral("</dd>\r\n\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_ProjectionType);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationSet.Projection == null
                    ? Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None
                    : transformationSet.Projection.Kind());

            WriteLiteral("</dd>\r\n\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_GeoidModel);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationSet.GeoidModel == null
                    ? Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None
                    : transformationSet.GeoidModel.Name);

            WriteLiteral("</dd>\r\n\r\n        <dt>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_CSCSModel);

            WriteLiteral("</dt>\r\n        <dd>");

            Write(transformationSet.CscsModel == null
                    ? Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_None
                    : transformationSet.CscsModel.Name);

            WriteLiteral("</dd>\r\n    </dl>\r\n</p>");

        }
#pragma warning restore 1591
    }
#pragma warning restore 1591
}
