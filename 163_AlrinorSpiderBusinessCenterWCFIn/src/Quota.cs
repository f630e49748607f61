/*
 * Quota definition with an id, a code enum sent as an int, a long start count, a nullable auto
 * top-up, and threshold and value kept as strings.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Quota
    {
        public const string CodeParameter = "Code";
        public const string StartCountParameter = "StartCount";

        /// <summary>
        /// A long constant, -1, named as the unlimited marker. Like the other constants here, it is
        /// not serialized.
        /// </summary>
        public const long XposUnlimitedQuota = -1;
        public const string QuotaValueParameter = "QuotaValue";
        public const string ThresholdParameter = "Threshold";

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int CodeNumeric
        {
            get
            {
                return (int)Code;
            }
            set
            {
                Code = (QuotaCode)value;
            }
        }

        [IgnoreDataMember]
        public QuotaCode Code { get; set; }

        [DataMember]
        public long StartCount { get; set; }

        [DataMember]
        public int? AutoTopUp { get; set; }

        /// <summary>
        /// Threshold and QuotaValue are strings rather than numbers, so no numeric format is
        /// enforced here.
        /// </summary>
        [DataMember]
        public string Threshold { get; set; }

        [DataMember]
        public string QuotaValue { get; set; }
    }
}
