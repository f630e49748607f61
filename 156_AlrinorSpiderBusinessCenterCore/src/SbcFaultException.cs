using System;

namespace Alrinor.Spider.BusinessCenter.Core
{
    /// <summary>
    /// A fault sent by the SBC services, with its code, reason and optional detail.
    /// </summary>
    public class SbcFaultException : Exception
    {
        public SbcFaultException(object detail, string reason, string code)
            : base(reason)
        {
            Detail = detail;
            Reason = reason;
            Code = code;
        }

        public SbcFaultException(string reason, string code)
            : this(null, reason, code)
        {
        }

        public object Detail { get; }

        public string Reason { get; }

        public string Code { get; }
    }
}
