/*
 * Represents a caster endpoint as a host name and a port. It is built by parsing either two
 * separate strings or a single host:port text, and ToString writes the same host:port form back.
 * Both Parse overloads return null rather than throw when the input does not fit.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;
    using System.Globalization;

    public sealed class NtripCasterSettings
    {
        public int PortNo { get; set; }

        public string HostName { get; set; }

        public static NtripCasterSettings Parse(string hostname, string portStr)
        {
            // Returns null when either part is blank or the port is not an invariant-culture
            // integer; any integer passes as the port, for example "70000".
            if (!string.IsNullOrWhiteSpace(hostname) && !string.IsNullOrWhiteSpace(portStr))
            {
                if (int.TryParse(portStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out int port))
                {
                    return new NtripCasterSettings { HostName = hostname, PortNo = port };
                }
            }

            return null;
        }

        public static NtripCasterSettings Parse(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Splits at the first colon only, so "host:2101:x" gives the parts "host" and
                // "2101:x", and the second part then fails to parse, which yields null.
                var parts = value.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (2 == parts.Length)
                {
                    if (int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int port))
                    {
                        return new NtripCasterSettings { HostName = parts[0], PortNo = port };
                    }
                }
            }

            return null;
        }

        public override string ToString()
        {
            // For a host without a colon, this produces text that the single-argument Parse reads
            // back into equal values.
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:d}", HostName, PortNo);
        }

        public bool IsTheSame(NtripCasterSettings other)
        {
            // Host names compare case-insensitively and ports exactly; a null other gives false,
            // while a null HostName on other throws.
            return (other != null) && other.HostName.Equals(HostName, StringComparison.OrdinalIgnoreCase) && (other.PortNo == PortNo);
        }
    }
}
