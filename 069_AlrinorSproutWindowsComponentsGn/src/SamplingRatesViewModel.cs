/*
 * Maps millisecond sampling rates to second-based display strings and back, so a displayed choice
 * can be turned into its rate; zero is shown as the given default text.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public class SamplingRatesViewModel
    {
        private readonly Dictionary<string, int> stringToSamplingRateValue;
        private readonly string defaultDisplayValue;

        public SamplingRatesViewModel(IEnumerable<int> samplingRatesMiliSecs, string defaultDisplayValue)
        {          
            this.stringToSamplingRateValue = new Dictionary<string, int>();
            // Must be set before the loop, since a zero rate's key comes from it.
            this.defaultDisplayValue = defaultDisplayValue;

            foreach (var samplingRate in samplingRatesMiliSecs)
            {
                // Add throws if two rates give the same display string, such as zero twice.
                this.stringToSamplingRateValue.Add(
                    this.GetDisplayValue(samplingRate),
                    samplingRate);
            }
        }

        public IEnumerable<string> DisplayValues
        {
            get
            {
                return this.stringToSamplingRateValue.Keys;
            }
        }

        public string GetDisplayValue(int samplingRateMSec)
        {
            if (samplingRateMSec == 0)
            {
                return this.defaultDisplayValue;
            }

            // For example 1500 becomes 1.5 and 250 becomes 0.25, formatted in the current culture.
            float valueInSec = (float)samplingRateMSec / 1000;

            return string.Format("{0}", valueInSec);
        }

        public bool IsDefaultSamplingRate(string displayValue)
        {
            return displayValue.Equals(this.defaultDisplayValue);
        }

        public int GetSamplingRateMsecValue(string displayValue)
        {
            if (this.stringToSamplingRateValue.ContainsKey(displayValue))
            {
                return this.stringToSamplingRateValue[displayValue];
            }
            else
            {
                // Unknown strings fall back to the first stored rate; with no rates this throws.
                return this.stringToSamplingRateValue.Values.First();
            }
        }
    }
}
