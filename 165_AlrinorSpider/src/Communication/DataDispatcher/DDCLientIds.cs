/*
 * Holds a fixed catalogue of 43 client identities for the data dispatcher, each given as a
 * display-name string followed on the next line by its GUID. The pairs are grouped: standalone
 * tools first, then the RTK Server, NetworkServer, SiteServer and ClusterServer components, then
 * logging and QC. Nothing in the class links a name to its GUID except the shared suffix of the
 * two field names, so code that looks up one from the other must match them itself.
 */
using System;

namespace Alrinor.Spider.Communication.DataDispatcher
{
	/// <summary>
	/// Every member is static readonly rather than const, so values are set when the type is first
	/// initialised and read at run time; callers see a change here without being recompiled, but
	/// these fields cannot serve as switch case labels or attribute arguments.
	/// </summary>
	public class DDClientIds
	{
		/// <summary>
		/// The first pair, named as invalid, uses the same GUID text as the invalid server pair in
		/// DDServerIds, so the two markers compare equal as Guid values.
		/// </summary>
		public static readonly string sDDCLIENTNAME_INVALID = "Invalid DDClient";

		/// <summary>
		/// Each Guid is parsed from its string when the type initialiser runs; a malformed string
		/// would throw a FormatException there and make every field of the class unreachable
		/// through a TypeInitializationException.
		/// </summary>
		public static readonly Guid sDDCLIENTGUID_INVALID = new Guid("00000000-0000-0000-0000-000000000000");

		/// <summary>
		/// Name strings carry spaces and mixed case and do not spell out the upper-case field
		/// suffix, so only the GUID gives a value that compares by Guid equality.
		/// </summary>
		public static readonly string sDDCLIENTNAME_GUI = "Spider GUI";

		/// <summary>
		/// Guid parsing accepts upper- or lower-case hex digits, so rewriting any of these strings
		/// in another case leaves the value unchanged.
		/// </summary>
		public static readonly Guid sDDCLIENTGUID_GUI = new Guid("45BC5091-3B2E-4A72-A142-81AE16E136A7");

		/// <summary>
		/// The test client and registry test pairs sit beside the production ones, so they are
		/// initialised whenever any identity in this class is first read.
		/// </summary>
		public static readonly string sDDCLIENTNAME_TESTDATADISPATCHERCLIENT = "TestDataDispatcherClient";

		public static readonly Guid sDDCLIENTGUID_TESTDATADISPATCHERCLIENT = new Guid("2EE375CA-0664-450D-B4B9-4FD788D83DAA");

		public static readonly string sDDCLIENTNAME_REGISTRYTEST = "Registry Unit Test";

		public static readonly Guid sDDCLIENTGUID_REGISTRYTEST = new Guid("094D3A39-7B37-4575-AEA9-5979CE572B11");

		/// <summary>
		/// After the ANP pair, the next 36 pairs (RTK Server, NetworkServer, SiteServer and
		/// ClusterServer) each begin their name with their group's host text, then a space and the
		/// component.
		/// </summary>
		public static readonly string sDDCLIENTNAME_ANP = "ANP";

		public static readonly Guid sDDCLIENTGUID_ANP = new Guid("E70BAEFC-60D7-459D-93B3-FAF6D13A52CB");

		/// <summary>
		/// The three RTK Server names write the host with a space, as the RTK server name in
		/// DDServerIds does, while the NetworkServer and SiteServer client names drop the space
		/// that those server names contain; one rule cannot derive both prefixes.
		/// </summary>
		public static readonly string sDDCLIENTNAME_RTKSERVER_RTKMANAGER = "RTK Server RTK Manager";

		public static readonly Guid sDDCLIENTGUID_RTKSERVER_RTKMANAGER = new Guid("113CE779-9FDA-454E-860C-6A619560E409");

		public static readonly string sDDCLIENTNAME_RTKSERVER_SSRMANAGER = "RTK Server SSR Manager";

		public static readonly Guid sDDCLIENTGUID_RTKSERVER_SSRMANAGER = new Guid("CB81C15C-ADD1-4F62-B08C-8D079456521B");

		public static readonly string sDDCLIENTNAME_RTKSERVER_ORBITMANAGER = "RTK Server Orbit Manager";

		public static readonly Guid sDDCLIENTGUID_RTKSERVER_ORBITMANAGER = new Guid("6C5C87BB-8AA8-4E53-AFF5-E530818B17BF");

		/// <summary>
		/// The 16 NetworkServer pairs follow; several components, such as the scheduler and
		/// send-event entries, appear both here and in the SiteServer group with different GUIDs,
		/// so the group prefix and the GUID, not the component word, tell them apart.
		/// </summary>
		public static readonly string sDDCLIENTNAME_NWSERVER_CLMMANAGER = "NetworkServer CLM Manager";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_CLMMANAGER = new Guid("D7157F24-2515-49BD-9B8B-721E993B0CFF");

		public static readonly string sDDCLIENTNAME_NWSERVER_RTDMCONNECTOR = "NetworkServer RTDM Connector";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_RTDMCONNECTOR = new Guid("C543C1F1-0945-4129-8A66-2A4D4FF3F9C4");

		public static readonly string sDDCLIENTNAME_NWSERVER_FILETODATAPROVIDER = "NetworkServer File2DataProvider";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_FILETODATAPROVIDER = new Guid("FC0C6BCC-EB0D-4F16-954D-961FD0BDC3D3");

		public static readonly string sDDCLIENTNAME_NWSERVER_FTPACCESS = "NetworkServer FTP Access";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_FTPACCESS = new Guid("583F3A8A-620F-4788-A2FB-642CBD8FE5C9");

		public static readonly string sDDCLIENTNAME_NWSERVER_FTPDOWNLOAD = "NetworkServer FTP Download";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_FTPDOWNLOAD = new Guid("56D46D30-109C-4CA6-ACE3-5AD969A83957");

		public static readonly string sDDCLIENTNAME_NWSERVER_DATATRANSFER = "NetworkServer DataTransfer";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_DATATRANSFER = new Guid("37880201-E8A5-49F8-B8F2-9DE21BBD76F1");

		public static readonly string sDDCLIENTNAME_NWSERVER_SITESATSTATUSWRITER = "NetworkServer Site SatStatus Writer";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SITESATSTATUSWRITER = new Guid("9BD30FA7-48CB-4699-80A3-6EAC5B16EDD9");

		public static readonly string sDDCLIENTNAME_NWSERVER_RTKPROVIDER = "NetworkServer RTK Manager";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_RTKPROVIDER = new Guid("A1460FCC-A53E-4D93-9427-6B175ADFA2C3");

		public static readonly string sDDCLIENTNAME_NWSERVER_SBCAUTHORIZATIONMANAGER = "NetworkServer SBC Authorization Manager";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SBCAUTHORIZATIONMANAGER = new Guid("29F40DBD-7654-4F56-948A-A142DD9217A3");

		public static readonly string sDDCLIENTNAME_NWSERVER_SBCCONNECTIONMANAGER = "NetworkServer SBC Connection Manager";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SBCCONNECTIONMANAGER = new Guid("69C8F8DB-0804-4DCE-8B60-94103EEFFF3F");

		public static readonly string sDDCLIENTNAME_NWSERVER_SBCDATASYNCMANAGER = "NetworkServer SBC Data Sync Manager";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SBCDATASYNCMANAGER = new Guid("99AC21CC-0747-4E00-829A-D324862ED78D");

		public static readonly string sDDCLIENTNAME_NWSERVER_SCHEDULER = "NetworkServer Scheduler";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SCHEDULER = new Guid("FD224E4D-F9DA-4D33-BCDC-0FBC2E21C03E");

		public static readonly string sDDCLIENTNAME_NWSERVER_SENDEVENT = "NetworkServer Send Event";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SENDEVENT = new Guid("DFCDC6F8-4CA4-41E9-AB48-B3F5E46C62EE");

		public static readonly string sDDCLIENTNAME_NWSERVER_RTDMSATSTATUSOBSERVER = "NetworkServer RTDM Site Status Observer";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_RTDMSATSTATUSOBSERVER = new Guid("B35D8DDC-B114-4F85-AFA5-6DAB9A427834");

		public static readonly string sDDCLIENTNAME_NWSERVER_RTKMESSAGEPROCESSOR = "NetworkServer RTK Message processor";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_RTKMESSAGEPROCESSOR = new Guid("4B0FD10A-CC18-4ADF-8471-9F28D268CE62");

		public static readonly string sDDCLIENTNAME_NWSERVER_SITESATSTATUSHISTORYPROV = "NetworkServer SiteStatStatusHistoryProv";

		public static readonly Guid sDDCLIENTGUID_NWSERVER_SITESATSTATUSHISTORYPROV = new Guid("27B7D302-D699-4223-AA0B-C7D480BA8423");

		/// <summary>
		/// The 16 SiteServer pairs begin here and run to the site data consolidator; their GUIDs
		/// use the same upper-case 8-4-4-4-12 hex grouping that Guid's string constructor parses.
		/// </summary>
		public static readonly string sDDCLIENTNAME_SITESERVER_CLMMANAGER = "SiteServer CLM Manager";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_CLMMANAGER = new Guid("23E54A8C-9707-43CC-BDC2-7CFB32FAB664");

		public static readonly string sDDCLIENTNAME_SITESERVER_FTPACCESS = "SiteServer FTP Access";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_FTPACCESS = new Guid("DC2AF8E7-8D5A-45A2-85DC-BA6E6E61D07F");

		public static readonly string sDDCLIENTNAME_SITESERVER_FTPDOWNLOAD = "SiteServer FTP Download";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_FTPDOWNLOAD = new Guid("A8B741F8-B1B3-4CA0-8A1F-CF3A6B175796");

		public static readonly string sDDCLIENTNAME_SITESERVER_PERFORMANCECOUNTER = "SiteServer Performance Counters";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_PERFORMANCECOUNTER = new Guid("74D2BD87-9BFF-48E8-8D29-415FE9052336");

		public static readonly string sDDCLIENTNAME_SITESERVER_POSTPROCESSING = "SiteServer Post Processing";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_POSTPROCESSING = new Guid("CDCEBB86-AD6A-4CF2-839A-7FAE09EB597C");

		public static readonly string sDDCLIENTNAME_SITESERVER_PRODUCTSCREATOR = "SiteServer Products Creator";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_PRODUCTSCREATOR = new Guid("CF30BBD5-E3FC-4EF6-9624-728D2D2AE876");

		public static readonly string sDDCLIENTNAME_SITESERVER_SCHEDULER = "SiteServer Scheduler";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_SCHEDULER = new Guid("EEFA7193-F0E4-4FDA-A862-04EF77FCAF30");

		public static readonly string sDDCLIENTNAME_SITESERVER_RAWDATAHISTORYPROVIDER = "SiteServer Raw Data History Provider";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_RAWDATAHISTORYPROVIDER = new Guid("5B8BD752-D711-4733-8B7B-8308B42C7C13");

		public static readonly string sDDCLIENTNAME_SITESERVER_ORBITCALCULATION = "SiteServer Orbit Calculation";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_ORBITCALCULATION = new Guid("AEA8C424-956D-4B51-ADDC-C59B2575B5E1");

		public static readonly string sDDCLIENTNAME_SITESERVER_RTKMANAGER = "SiteServer RTK Manager";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_RTKMANAGER = new Guid("0B028938-B79E-42EE-9DC8-D12B6EB764B7");

		public static readonly string sDDCLIENTNAME_SITESERVER_RTKPROVIDER = "SiteServer RTK Provider";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_RTKPROVIDER = new Guid("5368303B-6E4E-454C-A007-809577371F42");

		public static readonly string sDDCLIENTNAME_SITESERVER_SENDEVENT = "SiteServer Send Event";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_SENDEVENT = new Guid("0D235663-055B-4AD7-94C2-A5066A164CC9");

		public static readonly string sDDCLIENTNAME_SITESERVER_FILETODATAPROVIDER = "SiteServer File2DatProvider";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_FILETODATAPROVIDER = new Guid("1983B66F-9C03-4BD3-AA30-D695286A4A84");

		public static readonly string sDDCLIENTNAME_SITESERVER_DDTOOL = "SiteServer DataDispatcherTool";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_DDTOOL = new Guid("9686C1D9-2750-495F-AE36-25522C428054");

		public static readonly string sDDCLIENTNAME_SITESERVER_SITESYNC = "SiteServer SiteSync";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_SITESYNC = new Guid("82833931-EC44-4B6A-B289-43C7D7B305B5");

		public static readonly string sDDCLIENTNAME_SITESERVER_SITEDATACONSOLIDATOR = "SiteServer SiteDataConsolidator";

		public static readonly Guid sDDCLIENTGUID_SITESERVER_SITEDATACONSOLIDATOR = new Guid("3164F6CB-9E57-45F6-8EC5-F8FD0ABFB22B");

		/// <summary>
		/// ClusterServer has a single client pair, for data transfer, parallel to the NetworkServer
		/// DataTransfer pair but with its own GUID.
		/// </summary>
		public static readonly string sDDCLIENTNAME_CLUSTERSERVER_DATATRANSFER = "ClusterServer DataTransfer";

		public static readonly Guid sDDCLIENTGUID_CLUSTERSERVER_DATATRANSFER = new Guid("9D46974E-391D-48B3-8D50-866622AE1FF2");

		/// <summary>
		/// The logging server and QC pairs close the list outside the host groups; their names
		/// start with "LoggingServer" and "Spider QC" rather than a server prefix.
		/// </summary>
		public static readonly string sDDCLIENTNAME_LOGGINGSERVER = "LoggingServer";

		public static readonly Guid sDDCLIENTGUID_LOGGINGSERVER = new Guid("4EBBCCF0-36DF-4A49-9EF9-559FDBF76D9A");

		public static readonly string sDDCLIENTNAME_QC = "Spider QC";

		public static readonly Guid sDDCLIENTGUID_QC = new Guid("48DF6660-E38E-4292-9C43-63DDEA714A1C");
	}
}
