namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Data.Template;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Report containing coordinate system section with transformations
    /// </summary>
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTransformation : ReportTemplateBase<ReportTemplateModel>
    {
        #region Methodes

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            this.WriteLiteral("\r\n");
            this.WriteLiteral("\r\n");
            ITransformation transformation = this.Model.DynamicParameters.Transformation;
            ITransformationSet set = this.Model.DynamicParameters.TransformationSet;
            IUnitSettings units = this.Model.DynamicParameters.UnitSettings;
            if (transformation == null)
            {
                return;
            }
            var kindText = string.Empty;
            switch (set.TransformationSetKind)
            {
                case TransformationSetKind.Classic3D
                    :
                    kindText = Reporting.Properties.Resources.TransformationReport_Classical3D;
                    break;
                case TransformationSetKind.OneStep
                    :
                    kindText = Reporting.Properties.Resources.TransformationReport_OneStep;
                    break;
                case TransformationSetKind.TwoStep
                    :
                    kindText = Reporting.Properties.Resources.TransformationReport_TwoStep;
                    break;
            }
            var value = String.Format("{0} - {1}", Reporting.Properties.Resources.CoordinateSystemsReport_Transformation, transformation.Name, kindText);
            this.WriteLiteral("<div class=\"level-holder\">\r\n    <div class=\"level-item\">\r\n        <h4>");
            this.Write(value);
            this.WriteLiteral("</h4>\r\n    </div>\r\n    <div class=\"");
            if (set.TransformationSetKind == TransformationSetKind.Classic3D)
            {
            this.Write(this.Include("ReportSectionTransformationClassical3D", this.Model.WithParameters(new { Transformation = transformation, TransformationSet = set, UnitSettings = units })));
            }
            this.WriteLiteral("\r\n");
            if (set.TransformationSetKind == TransformationSetKind.OneStep)
            {
            this.Write(this.Include("ReportSectionTransformationOneStep", this.Model.WithParameters(new { Transformation = transformation, TransformationSet = set, UnitSettings = units })));
            }
            this.WriteLiteral("\r\n");
            if (set.TransformationSetKind == TransformationSetKind.TwoStep)
            {
            this.Write(this.Include("ReportSectionTransformationTwoStep", this.Model.WithParameters(new { Transformation = transformation, TransformationSet = set, UnitSettings = units })));
            }
        }
        #endregion Methodes
    }
}
