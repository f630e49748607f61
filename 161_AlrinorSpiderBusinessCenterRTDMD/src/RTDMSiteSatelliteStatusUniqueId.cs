/*
 * Key built from an RTDMSiteSatelliteStatusEvent's site id, site server id and network server host
 * name. Two keys are equal only when all three fields match, and equal keys hash alike. The == and
 * != operators route through the typed Equals.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	public readonly struct RTDMSiteSatelliteStatusUniqueId : IEquatable<RTDMSiteSatelliteStatusUniqueId>
	{
		public readonly uint SiteId;
		public readonly uint SiteServerId;
		public readonly string NetworkServerHostName;

		public RTDMSiteSatelliteStatusUniqueId(RTDMSiteSatelliteStatusEvent siteSatelliteStatusEvent)
		{
			SiteId = siteSatelliteStatusEvent.SiteId;
			SiteServerId = siteSatelliteStatusEvent.SiteServerId;
            NetworkServerHostName = siteSatelliteStatusEvent.NetworkServerHostName;
        }

		public bool Equals(RTDMSiteSatelliteStatusUniqueId other)
		{
			// Host names compare ordinally and case-sensitively. Two null names are equal, which
			// matches the 0 hash used for null.
			return SiteServerId == other.SiteServerId && SiteId == other.SiteId && string.Equals(NetworkServerHostName, other.NetworkServerHostName);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			return obj is RTDMSiteSatelliteStatusUniqueId uniqueId && Equals(uniqueId);
		}

		public override int GetHashCode()
		{
			// Unchecked lets uint values above int.MaxValue wrap to negative ints and lets the
			// products wrap. For example, SiteServerId 1, SiteId 2 and a null host give (1*397)^2
			// = 399, then 399*397^0 = 158403.
			unchecked
			{
				var hashCode = (int)SiteServerId;
				hashCode = (hashCode * 397) ^ (int)SiteId;
				hashCode = (hashCode * 397) ^ (NetworkServerHostName != null ? NetworkServerHostName.GetHashCode() : 0);
				return hashCode;
			}
		}
		
		public static bool operator==(RTDMSiteSatelliteStatusUniqueId left, RTDMSiteSatelliteStatusUniqueId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(RTDMSiteSatelliteStatusUniqueId left, RTDMSiteSatelliteStatusUniqueId right)
		{
			return !left.Equals(right);
		}
	}
}
