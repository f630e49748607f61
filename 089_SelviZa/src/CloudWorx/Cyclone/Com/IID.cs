/*
 * Holds interface identifiers as GUID strings in the 36-character hyphenated form that new
 * Guid(string) accepts, for lookups such as GetToolkitByIID in CmCycloneCom. Every member is
 * static, so the class is used through its name, and the public constructor creates an instance
 * with nothing of its own. The fields are ordinary static strings, not const or readonly, so a
 * reassignment anywhere changes what every later lookup by that name requests.
 */
namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class IID
    {
        /// <summary>
        /// Has no body; all data lives in the static fields, so no instance is needed to read them.
        /// </summary>
        public IID()
        {
        }

        // iids for class objects that we know about
        public static string ICyAnnotation = "C550D5A0-822F-408F-BB17-AB91C75D7B7F";
        /// <summary>
        /// Each entry stays a string until code parses it into a Guid; a malformed value would
        /// surface then, as a FormatException from the Guid constructor, and not when the class
        /// loads.
        /// </summary>
        public static string ICyBubbleViewport = "7530DA3E-9482-4DAA-B89D-F1022A0E7E55";
        public static string ICyClassRegistry = "55EBAD92-4F4D-474D-8EBB-34D1F607A544";
        public static string ICyContextCreator = "82B77F72-69AB-4DD4-BC79-67EB9F411F75";
        public static string ICyControlSpace = "D593EA64-84C4-456D-BAD5-84A9FBEB4414";
        public static string ICyCoordSysMgr = "49B1274E-88CF-40A3-8632-3A3435E1EB28";
        public static string ICyCrossDbRef = "72153BFC-3849-440E-9802-DE64D207C36E";
        public static string ICyCutPlane = "14281E10-72F5-4242-87DF-06A5A5669D7A";
        public static string ICyCutPlaneMgr = "27712234-C69A-474E-9397-15F7BFC43F59";
        public static string ICyDArrayChar = "0540DFCE-DB21-4E9B-9657-4759914EE244";
        public static string ICyDbBase = "0A00EAC3-6A6B-4D50-B145-6DCA182AA0F2";
        public static string ICyDbComponent = "4C560B1D-4828-4525-8719-A99ACB62CB78";
        public static string ICyDbConfigMgr = "03CC8C04-DE9C-4102-A005-F7AAD278C12B";
        public static string ICyDbInfo = "C490053E-4C05-4FF2-80E9-2F63DDE26ECB";
        public static string ICyDbObj = "F81C6051-7E1C-4A4C-985E-3D70498475CC";
        public static string ICyDbRoot = "6E969A59-4F12-440A-A972-CFCABE1EC971";
        public static string ICyEnumAnnotation = "46EE17AF-9F6F-417A-86E6-10AA3FDFCD2B";
        public static string ICyEnumClsId = "06603014-4E07-4B6E-A194-0E6A7B972F4C";
        public static string ICyEnumDbObj = "B216F568-AD44-4996-A165-012D5A34F682";
        public static string ICyEnumDbRefs = "EC8EBD10-C6F8-45F9-AF5D-046A1BCC2FCF";
        public static string ICyEnumHierRefs = "A67EB28E-3E11-483C-9BE4-F88F8144A70F";
        public static string ICyEnumParams = "1201F112-43B7-4A8A-8D25-E1A5A897865D";
        public static string ICyEnumPrefsMgrs = "5AF1617B-54EE-41F1-81E9-457F4AEB393F";
        public static string ICyEnumViewport = "E51EC585-80AF-484D-95D2-17ED58710EE5";
        public static string ICyExternalToolkit = "F03F89F9-505A-4345-A8F1-A5CAE35F76A9";
        public static string ICyExtViewRef = "8D2B1DBF-C1DF-4131-AB6C-5F43B07DE05D";
        public static string ICyExtViewRefMgr = "4CC13311-F540-433C-93FD-0678D3169C58";
        public static string ICyCwFittingTools1 = "93BF2B52-01F3-40F8-AA21-064A20C60C8E";
        public static string ICyCwFittingTools2 = "0D1A5E82-8610-4719-B2F1-4264A0674732";
        public static string ICyCwFittingTools3 = "64BB21DB-7CEB-4EFF-B9C6-A088F6AAAED1";
        public static string ICyCwFittingTools4 = "22629E53-FE80-4029-A9E5-71B487FD37F1";
        public static string ICyCwInterferenceTester2 = "5397F3D2-D45B-4984-91DE-42FA375F6CA1";
        public static string ICyGeometricObj = "7C37A5B6-D285-48E7-9D74-4D9829D440AE";
        public static string ICyGuiItem = "37E94F7D-1D61-43B4-A6BC-7F92AC00CF96";
        public static string ICyHierModel = "FB60E8C9-1BC6-4F13-AB25-EFD3526F533C";
        public static string ICyHierViewport = "541ACF4F-2524-4932-BF11-CC7B038AEBD7";
        public static string ICyImage = "BC76915F-9CFA-419B-AD15-A1E29F5E1204";
        public static string ICyLayer = "A4B1CC81-5E9C-4CDE-85C5-4064762073DF";
        public static string ICyLayerMgr = "49792E48-B7D4-46B2-83EE-63F970E9F49B";
        public static string ICyLicenseMgr = "431A5FAB-F269-483E-94D0-35B457C66405";
        public static string ICyLimitBoxMgr = "8CBCECB9-BEA2-4349-B2DA-BED8690B6799";
        public static string ICyMessageDialog = "7BFECDA9-7244-414F-AD63-63E7F733C4BF";
        public static string ICyMgr = "CFA762E6-D3E1-45B2-A306-68FB17A633D7";
        public static string ICyModel = "CAE0715B-46B2-4111-988F-A823FAB7F871";
        public static string ICyModelSpace = "3E63BC31-2250-4946-A92A-1A219B21E4F6";
        public static string ICyModelSpaceView = "DE9B1553-2644-4D9E-BA29-15CE3A6CCF1B";
        public static string ICyModuleMgr = "DE886C16-F1E8-4DEE-8B3D-3760EFE30D27";
        public static string ICyNotifier = "4845A978-4A25-40BC-8110-66D16B03AC4F";
        public static string ICyObjMgr = "42E5ACC9-9BB8-4318-A8DF-72E8A450D416";
        /// <summary>
        /// CmCycloneCom passes the interop types for these interfaces, not these strings, to
        /// GetComInterfaceForObject, so the entries matter only where code builds a Guid from them.
        /// </summary>
        public static string ICyOpContext = "B31FF9C0-E63D-4C9A-92B4-F84C76271D0D";
        public static string ICyOpenDb = "ABA1A44D-781E-4993-A61F-FB5CDAAAD11F";
        public static string ICyParam = "D33730EC-AB78-4C0F-BAA2-C2004484D689";
        public static string ICyPointSet = "1533F8A8-3957-4477-B9CB-82E674993BE0";
        public static string ICyPrefsMgr = "59E1A581-BCDE-4F05-8FAC-E6E5DEA7E046";
        public static string ICyProject = "78EAC894-2FB3-4FF8-949E-F5334CB3B284";
        public static string ICyRuntimeScanner = "683428B8-19AE-472C-BDB8-3331A1DE6FCE";
        public static string ICyScan = "ACA3EFEE-AF31-45F6-9FDF-51C6847C27DF";
        public static string ICyScanCtrlModel = "B23419A0-9FF7-49C4-91B7-048B5378AC11";
        public static string ICyScannerObj = "9656DCC6-EA90-48C4-8629-F62B7DA9CEC3";
        public static string ICyScanViewMgr = "D07AE0A0-6784-4D69-8FD3-CB293ACDE1ED";
        public static string ICyScanWorld = "2637F913-2490-44E0-A26E-60D12283121C";
        public static string ICySceneGraphModel = "A4FCAE25-AD60-46BE-A6AF-51F4743266E5";
        public static string ICySelectableObj = "B2962D08-2FFD-4B1C-B519-EE213644B572";
        public static string ICySelection = "0BD8B462-EA9D-492A-B280-9E75AAF0EC8A";
        public static string ICySelectionItem = "FC55A78B-D905-4F65-BCD3-49F5BA81784B";
        public static string ICySession = "BE9933C1-C4C6-4A8F-B0C1-FE484333EC02";
        /// <summary>
        /// Read by Initialize and passed to GetToolkitByIID on the operation context; changing this
        /// string changes what the cast to ICySessionUtils receives.
        /// </summary>
        public static string ICySessionUtils = "68EFDCCD-9774-4283-B43C-4BFB43F279FF";
        public static string ICySpace3dQuery = "E7395264-4377-4EFF-AC4B-3955879942CE";
        /// <summary>
        /// Read the same way by SetThreadDataUtils before it sets the thread dialog options.
        /// </summary>
        public static string ICyThreadDataUtils = "C9FDF426-628C-49B3-B3A8-01AC37F81701";
        public static string ICyToolkitDesc = "6A685713-685B-400C-B5C9-BD4B75651C57";
        public static string ICyToolkitMgr = "F5127B21-AC01-4EAC-9D14-6103CC5988C0";
        public static string ICyTransaction = "CD4232AA-2982-4636-8AC1-52A848B6015F";
        /// <summary>
        /// Has the same value as ICyScannerObj, so a lookup by either name requests one interface.
        /// </summary>
        public static string ICyUtilityObj = "9656DCC6-EA90-48C4-8629-F62B7DA9CEC3";
        public static string ICyViewBox = "0A1DAE2E-73D7-4F08-8437-0FA6CF74BCBB";
        public static string ICyViewerMgr = "EB7BF8A6-0D5F-4CAE-ABA3-AF816CAF4B11";
        public static string ICyViewport = "F53AB7B2-ADCE-4115-AD85-F6320F4F6EC7";
        public static string IImpcGeneralReq = "571A36B0-045B-11D5-9C3C-005004D30DC8";
        public static string IImpcPointSet = "6CE36773-1D5A-11D5-9C41-005004D30DC8";
        public static string INavigatorRequest = "6DA16B0C-1C91-4357-8B1E-ACFD8E49AE1D";

        // '06' stuff (NOVA)
        public static string ICyDbPointSet = "1533F8A8-3957-4477-B9CB-82E674993BE0";
        /// <summary>
        /// Together with ICyDbPointSet just above, these three carry the value of ICyPointSet, so
        /// whichever of the four names is looked up, the same interface is requested.
        /// </summary>
        public static string ICyDbPointBase = "1533F8A8-3957-4477-B9CB-82E674993BE0";
        public static string ICyDbPointSetPce = "1533F8A8-3957-4477-B9CB-82E674993BE0";
        public static string ICyDbPointBasePce = "1533F8A8-3957-4477-B9CB-82E674993BE0";

        // equipment/parts catalog stuff (NOVA)
        public static string IPointSetMgr = "F81C6051-7E1C-4A4C-985E-3D70498475CC";
        /// <summary>
        /// Shares its value with IPointSetMgr above and with ICyDbObj, so all three names request
        /// the same interface.
        /// </summary>
        public static string IServerInfo = "F81C6051-7E1C-4A4C-985E-3D70498475CC";
    };
};
