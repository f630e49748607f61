/*
 * Builds feature switches for XPOS pages from a sequence of configuration key/value entities. The
 * constructor walks the entities once and sets only the property whose key matches. Any property
 * without a matching entry keeps its default, which is false or the zero value of the enum.
 * Boolean keys are on only for the text "true" in any letter case, and the chart access level is
 * parsed as an integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class XposSettingsModel
    {
        public bool DisplayRinexRequestPage { get; set; }

        public bool DisplayCoordinateComputationPage { get; set; }

        public bool DisplayTransformationServicePage { get; set; }

        public bool DisplayVirtualRinexPage { get; set; }

        public bool EnableQCIntegration { get; set; }

        public RinexDataAvailabilityChartsAccess RinexDataAvailabilityChartsAccess { get; set; }

        public XposSettingsModel(IEnumerable<ConfigurationEntity> entities)
        {
            // An array is used as it is, and any other sequence is copied into one. A null
            // sequence makes ToArray throw ArgumentNullException.
            var allEntities = entities as ConfigurationEntity[] ?? entities.ToArray();
            foreach (var configurationEntity in allEntities)
            {
                // Keys match case-sensitively, and unknown keys are skipped. When a key appears
                // twice, the later entry wins.
                switch (configurationEntity.Key)
                {
                    case "DisplayCoordinateComputationPage":
                        // "TRUE" or "True" gives true, while "1", "yes", null or an empty value
                        // gives false.
                        DisplayCoordinateComputationPage = "true".Equals(configurationEntity.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "DisplayTransformationServicePage":
                        DisplayTransformationServicePage = "true".Equals(configurationEntity.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "DisplayVirtualRinexPage":
                        DisplayVirtualRinexPage = "true".Equals(configurationEntity.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "EnableQCIntegration":
                        EnableQCIntegration = "true".Equals(configurationEntity.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "DisplayRinexRequestPage":
                        DisplayRinexRequestPage = "true".Equals(configurationEntity.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "RinexDataAvailabilityChartsAccess":
                    {
                        // A value that is not an integer, such as "abc", leaves the previous level
                        // in place. Any integer is cast, even one that has no named member.
                        if (int.TryParse(configurationEntity.Value, out var value))
                        {
                            RinexDataAvailabilityChartsAccess = (RinexDataAvailabilityChartsAccess) value;
                        }
                        break;
                    }
                }
            }
        }
    }
}
