/*
 * Converts a log size status into its length in months.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public static class LogSizeStatusExtensions
    {
        public static int ToMonths(this LogSizeStatus logSize)
        {
            switch (logSize)
            {
                case LogSizeStatus.ThreeMonths: return 3;
                case LogSizeStatus.SixMonths: return 6;
                case LogSizeStatus.NineMonths: return 9;
                case LogSizeStatus.TwelveMonths: return 12;
                // Any other value, including an unnamed enum value, maps to -1, so a negative
                // result marks an unknown size rather than a month count.
                default: return -1;
            }
        }
    }
}
