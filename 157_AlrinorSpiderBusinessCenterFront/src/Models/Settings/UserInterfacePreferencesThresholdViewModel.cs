/*
 * Holds red and green thresholds within a fixed range of 0 to 100, defaulting to 0 and 100. The
 * entity constructor overrides them from ThresholdRed and ThresholdGreen entries. A null array, a
 * missing key or a non-integer value leaves the default in place.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class UserInterfacePreferencesThresholdViewModel
    {
        public int ThresholdRedValue { get; set; }

        public int ThresholdGreenValue { get; set; }

        /// <summary>
        /// The range bounds are constants exposed as properties, and nothing here checks the stored
        /// thresholds against them.
        /// </summary>
        public int ThresholdMaxValue => 100;
        public int ThresholdMinValue => 0;

        public UserInterfacePreferencesThresholdViewModel()
        {
            ThresholdRedValue = 0;
            ThresholdGreenValue = 100;
        }

        public UserInterfacePreferencesThresholdViewModel(ConfigurationEntity[] entities) : this()
        {
            if (entities == null)
            {
                return;
            }

            InitThresholdsViewModel(entities);
        }

        private void InitThresholdsViewModel(ConfigurationEntity[] entities)
        {
            foreach (var entity in entities)
            {
                switch (entity.Key)
                {
                    // If a key repeats, the last entry that parses wins.
                    case "ThresholdRed":
                        if (int.TryParse(entity.Value, out var redThresholdValue))
                        {
                            ThresholdRedValue = redThresholdValue;
                        }

                        continue;
                    case "ThresholdGreen":
                        if (int.TryParse(entity.Value, out var greenThresholdValue))
                        {
                            ThresholdGreenValue = greenThresholdValue;
                        }

                        continue;
                }
            }
        }
    }
}
