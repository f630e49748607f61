namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model.Measures;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLinearColorRamp : Alrinor.Sprout.Reporting.ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
        private string GetLabel(ColorRampItem colorRampItem, IUnitSettings unitSettings, MeasureBase measureBase)
        {
            if (measureBase is Angle)
            {
                return this.Format.AsAngle(colorRampItem.Position, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true);
            }

            if (measureBase is Distance)
            {
                return this.Format.AsDistance(colorRampItem.Position, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null);
            }

            return FastConvert.ToString(colorRampItem.Position, 2);
        }

        public override void Execute()
        {
            this.WriteLiteral("\r\n");
            this.WriteLiteral("\r\n");

            ColorRamp colorRamp = this.Model.DynamicParameters.ColorRamp as ColorRamp;
            if (colorRamp == null)
            {
                return;
            }

            if (colorRamp.Count == 1)
            {
                return;
            }

            ColorDistributionKind colorDistributionKind = ColorDistributionKind.Continuous;
            {
                if (this.Model.DynamicParameters.ColorDistributionKind is ColorDistributionKind)
                {
                    colorDistributionKind = (ColorDistributionKind) ((dynamic) this.Model.DynamicParameters.ColorDistributionKind);
                }
            }

            IUnitSettings unitSettings = this.Model.DynamicParameters.UnitSettings as IUnitSettings;
            if ((object) unitSettings == null)
            {
                unitSettings = new UnitSettings();
            }

            MeasureBase measureBase = this.Model.DynamicParameters.MeasureType as MeasureBase;

            ColorRamp normalized = ColorRamp.CreateNormalized(colorRamp);

            int i;
            for (i = colorRamp.Count - 1; i > 0; i--)
            {
                ColorRampItem currenItem = normalized[i];
                ColorRampItem previousItem = normalized[i - 1];

                this.WriteLiteral("<div>\r\n");
                this.Write(GetLabel(colorRamp[i], unitSettings, measureBase));
                this.WriteLiteral("\r\n</div>\r\n");

                if (colorDistributionKind == ColorDistributionKind.Continuous)
                {
                    this.Write(this.Raw(String.Format(CultureInfo.InvariantCulture, "<div class=\"absolute narrow-blurry-gradient\" style=\"height:15px; width:{0}%; background: linear-gradient(to right, rgba({1},{2},{3},{4}) 0%, rgba({5},{6},{7},{8}) 100%)\">\r\n</div>\r\n",
                        (currenItem.Position - previousItem.Position) * 100d,
                        currenItem.Color.R, currenItem.Color.G, currenItem.Color.B,
                        currenItem.Color.A,
                        previousItem.Color.R, previousItem.Color.G, previousItem.Color.B,
                        previousItem.Color.A)));
                }
                else if (colorDistributionKind == ColorDistributionKind.Discrete)
                {
                    this.Write(this.Raw(String.Format(CultureInfo.InvariantCulture, "<div class=\"absolute narrow-blurry-gradient\" style=\"height:15px; width:{0}%; background-color:rgba({1},{2},{3},{4})\">\r\n</div>\r\n",
                        (currenItem.Position - previousItem.Position) * 100d,
                        currenItem.Color.R, currenItem.Color.G, currenItem.Color.B,
                        currenItem.Color.A)));
                }
            }

            this.WriteLiteral("<div>\r\n");
            this.Write(GetLabel(colorRamp.FirstOrDefault(), unitSettings, measureBase));
            this.WriteLiteral("\r\n</div>\r\n");
        }
    }
}
