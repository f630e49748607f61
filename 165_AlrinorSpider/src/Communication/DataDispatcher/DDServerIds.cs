/*
 * Pairs a display name with a GUID for the invalid marker and for four data dispatcher servers:
 * cluster, RTK, network and site. The fields are static readonly, so the GUID strings are parsed
 * when the type is first initialised, and a malformed one would make the whole type fail to load.
 */
using System;

namespace Alrinor.Spider.Communication.DataDispatcher
{
	public class DDServerIds
	{
		public static readonly string sDDSERVERNAME_INVALID = "Invalid DDServer";

		public static readonly Guid sDDSERVERGUID_INVALID = new Guid("00000000-0000-0000-0000-000000000000");

		public static readonly string sDDSERVERNAME_CLUSTERSERVER = "Cluster Server";

		public static readonly Guid sDDSERVERGUID_CLUSTERSERVER = new Guid("D6FAF079-C031-4568-9254-0F9E95E3B683");

		public static readonly string sDDSERVERNAME_RTKSERVER = "RTK Server";

		public static readonly Guid sDDSERVERGUID_RTKSERVER = new Guid("72EE045E-E4AC-4ADB-B307-E9049F829B42");

		public static readonly string sDDSERVERNAME_NETWORKSERVER = "Network Server";

		public static readonly Guid sDDSERVERGUID_NETWORKSERVER = new Guid("74FF9AFF-B89B-4BBA-924D-CC2F1CC94D7F");

		public static readonly string sDDSERVERNAME_SITESERVER = "Site Server";

		public static readonly Guid sDDSERVERGUID_SITESERVER = new Guid("2E6564FE-FCF1-48B8-80E4-559D505A324F");
	}
}
