using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
#if MAC
#else
using Alrinor.Sprout.Extensions;
#endif
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <inheritdoc/>
        private protected override string Xmlns
        {
            get { return "http://xmlns.vendor.example/xml/Hexagon_LandXML_v17"; }
        }

        /// <inheritdoc />
        protected override void PostSurveyHelper(IEnumerable<ISurveyObject> surveyObjects)
        {
            if(Settings.ExportData)
            {
                ExportImageMonitoringData(surveyObjects);
            }

            base.PostSurveyHelper(surveyObjects);
        }
    }
}
