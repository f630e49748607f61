namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Provide implementation for IStatistics interface for Reporting Purposes 
    /// </summary>
    public class StatsValuePair : IStatistics
    {
        string tag;

        /// returns Tag
        public string Tag
        {
            get { return tag; }
        }

        string currentValue;

        public string CurrentValue
        {
            get { return currentValue; }
        }

        /// <summary>
        /// Both values are stored exactly as given, with no null check.
        /// </summary>
        public StatsValuePair(string tag, string value)
        {
            this.tag = tag;
            this.currentValue = value;
        }
    }
}
