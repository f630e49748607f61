// Stand-in for the reporting engine's range of table rows or columns kept together
// (Telerik.Reporting.Processing.LinesKeepTogetherInfo); only the members the paging part uses.
namespace Telerik.Reporting.Processing
{
    public class LinesKeepTogetherInfo
    {
        public LinesKeepTogetherInfo(int startIndex, int endIndex)
        {
            this.StartIndex = startIndex;
            this.EndIndex = endIndex;
        }

        public int StartIndex { get; private set; }

        /// <summary>
        /// Index after the last line of the range.
        /// </summary>
        public int EndIndex { get; private set; }
    }
}
