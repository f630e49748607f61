/*
 * Partial report template section holding a parameterless constructor and a helper that writes a
 * fixed indentation of sixteen spaces when a flag is set, and an empty string otherwise.
 */
namespace Alrinor.Sprout.Reporting.Reports {
   using Alrinor.Sprout.Reporting;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Persistence;
   using Alrinor.Sprout.Dom.Tps;
   using Alrinor.Sprout.Geomatics.Math;
   using Alrinor.Sprout.Geomatics.Contracts;
   using Alrinor.Sprout.Geomatics.CoordinateSystems;
   using Alrinor.Sprout.Extensions;
   using Alrinor.Sprout.Math;
   using Alrinor.Sprout.Math.Units;
   using Alrinor.Sprout.Dom.Extended;
   using Resources = global::Alrinor.Sprout.Reporting.Properties.Resources;
    
    public partial class ReportSectionMeasureForesight : ReportTemplateBase<ReportTemplateModel> {
#line hidden

        /// <summary>
        /// Static, so this one reference is shared by every instance of the section.
        /// </summary>
        static ReportSectionMeasureForesight SingleGeneratedInstance;

        public ReportSectionMeasureForesight()
        {
        }
        /// <summary>
        /// Passing true writes the sixteen spaces as a literal, while false writes an empty string,
        /// which adds nothing to the output.
        /// </summary>
        private void WriteLiteralIf(bool use)
        {
        if(use)
        {
            WriteLiteral("                ");
        }
        else
        {
            Write("");
        }
        }

 }}
