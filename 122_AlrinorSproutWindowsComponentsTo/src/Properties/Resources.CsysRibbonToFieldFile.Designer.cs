namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string CsysManager_Ribbon_CopyToProject {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_CopyToProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create CSCS Feldfile ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_CreateCscsFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_CreateCscsFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Geoid Feldfile ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_CreateGeoidFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_CreateGeoidFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Geoid Feldfile - aus vorhandenem Geomodell ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Create Geoid Feldfile - aus Datei ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_CreateGeoidFieldFile_FromFile {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_CreateGeoidFieldFile_FromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_Delete {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exportieren ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_Export {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle aus Projekt exportieren ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_ExportAll {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_ExportAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl exportieren ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_ExportSelection {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_ExportSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_Home {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_Home", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_Import {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_New {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht ähnelt.
        /// </summary>
        public static string CsysManager_Ribbon_Report {
            get {
                return ResourceManager.GetString("CsysManager_Ribbon_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten ähnelt.
        /// </summary>
        public static string CsysManager_RibbonGroup_Data {
            get {
                return ResourceManager.GetString("CsysManager_RibbonGroup_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string CsysManager_RibbonGroup_Edit {
            get {
                return ResourceManager.GetString("CsysManager_RibbonGroup_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string CsysManager_RibbonGroup_New {
            get {
                return ResourceManager.GetString("CsysManager_RibbonGroup_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extras ähnelt.
        /// </summary>
        public static string CsysManager_RibbonGroup_Tools {
            get {
                return ResourceManager.GetString("CsysManager_RibbonGroup_Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geodätisches und engineering Koordination Komponenten in das Prisma-Projekt kopieren ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CopyToProject {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CopyToProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Setzt eine neue geodätisches und technisches Koordinationssystem ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateCoordinateSystem {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateCoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legt ein neues CSCS Feldfile ein ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateCscsFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateCscsFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ermöglicht die Erstellung eines geodätischen Höhensystems (Schweizer Höhen) ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateCscsModel {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateCscsModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fügt Ellipsoid hinzu ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateEllipsoid {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateEllipsoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legt ein neues Geoid Feldfile ein ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateGeoidFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateGeoidFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legt ein neues Geomodell ein ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateGeoidModel {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateGeoidModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektion hinzufügen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateProjection {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateProjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transformation hinzufügen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_CreateTransformation {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_CreateTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Delete {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestimmt eine Transformation aus Referenz-und Kontrollpunkte ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_DetermineTransformation {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_DetermineTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importiert ein Koordinationssystem ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Export {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importiert ein geodätischen und technischen Koordinationssystem ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Import {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansicht der Objekteigenschaften ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_PropertyGrid {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_PropertyGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gibt einen Bericht der selektierten Koordinierungssysteme aus ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Report {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projekt kopieren ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CopyToProject {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CopyToProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Koordinierungssystem erstellen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateCoordinateSystem {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateCoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSCS Feldfile einlegen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateCscsFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateCscsFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues CSCS-Modell erstellen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateCscsModel {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateCscsModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Ellipsoid erstellen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateEllipsoid {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateEllipsoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geoid Feldfile einlegen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateGeoidFieldFile {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateGeoidFieldFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Geomodell erstellen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateGeoidModel {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateGeoidModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Projektion ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateProjection {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateProjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Transformation ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_CreateTransformation {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_CreateTransformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_Delete {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exportieren ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_Export {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_Import {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bericht ähnelt.
        /// </summary>
        public static string CsysManager_ToolTip_Title_Report {
            get {
                return ResourceManager.GetString("CsysManager_ToolTip_Title_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {Local} ähnelt.
        /// </summary>
        public static string CultureViewModel_LocalFormat {
            get {
                return ResourceManager.GetString("CultureViewModel_LocalFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten gefunden ähnelt.
        /// </summary>
        public static string Data_Export_NoDataInfo {
            get {
                return ResourceManager.GetString("Data_Export_NoDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Datentyp wird von der gewählten Vorlage nicht unterstützt. Wählen Sie eine andere Vorlage aus und wiederholen Sie den Vorgang. ähnelt.
        /// </summary>
        public static string Data_Export_NoDataInfo_0 {
            get {
                return ResourceManager.GetString("Data_Export_NoDataInfo_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten gefunden ähnelt.
        /// </summary>
        public static string Data_Import_NoDataInfo {
            get {
                return ResourceManager.GetString("Data_Import_NoDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Datentyp wird von der gewählten Vorlage nicht unterstützt. Wählen Sie eine andere Vorlage aus und wiederholen Sie den Vorgang. ähnelt.
        /// </summary>
        public static string Data_Import_NoDataInfo_0 {
            get {
                return ResourceManager.GetString("Data_Import_NoDataInfo_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine ähnelt.
        /// </summary>
        public static string DefaultValue_None {
            get {
                return ResourceManager.GetString("DefaultValue_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Korrekturvorlage exportieren ähnelt.
        /// </summary>
        public static string DialogHeader_ExportAsciiTemplateEditor {
            get {
                return ResourceManager.GetString("DialogHeader_ExportAsciiTemplateEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drawing Import - Vorlage ähnelt.
        /// </summary>
        public static string DialogHeader_ImportAsciiTemplateEditor {
            get {
                return ResourceManager.GetString("DialogHeader_ImportAsciiTemplateEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warten auf... ähnelt.
        /// </summary>
        public static string Download_Pending {
            get {
                return ResourceManager.GetString("Download_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entpacken... ähnelt.
        /// </summary>
        public static string Download_Status_Decompressing {
            get {
                return ResourceManager.GetString("Download_Status_Decompressing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wird importiert ähnelt.
        /// </summary>
        public static string Download_Status_Importing {
            get {
                return ResourceManager.GetString("Download_Status_Importing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kartendownload abgeschlossen, warten auf Import ähnelt.
        /// </summary>
        public static string Download_Status_WaitingForImport {
            get {
                return ResourceManager.GetString("Download_Status_WaitingForImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die leer ähnelt.
        /// </summary>
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GNSS Hindernisse Export ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_DialogHeader {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_DialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Exportieren ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_ExportFailed {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_ExportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ASCII (*.asc) ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_Format_Asc {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_Format_Asc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohmessung (*.Obstruct) ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_Format_Obstruct {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_Format_Obstruct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansi-Text (*.Txt) ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_Format_Txt {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_Format_Txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Import ähnelt.
        /// </summary>
        public static string Export_GNSSObstructions_ImportFailed {
            get {
                return ResourceManager.GetString("Export_GNSSObstructions_ImportFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globales Format ähnelt.
        /// </summary>
        public static string Exporter_Global {
            get {
                return ResourceManager.GetString("Exporter_Global", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei bereits vorhanden ist. Überschreiben? ähnelt.
        /// </summary>
        public static string ExportToGlobl_Confirm_Exits {
            get {
                return ResourceManager.GetString("ExportToGlobl_Confirm_Exits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format/Zähler ähnelt.
        /// </summary>
        public static string Expressions_AppendCounter {
            get {
                return ResourceManager.GetString("Expressions_AppendCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format/Projektnummernkreis ähnelt.
        /// </summary>
        public static string Expressions_AppendId {
            get {
                return ResourceManager.GetString("Expressions_AppendId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format/Projektnummernteil ähnelt.
        /// </summary>
        public static string Expressions_AppendIdPart {
            get {
                return ResourceManager.GetString("Expressions_AppendIdPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Winkeleinheit ähnelt.
        /// </summary>
        public static string FieldFile_AngularUnit {
            get {
                return ResourceManager.GetString("FieldFile_AngularUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Winkeleinheit, sofern vordefiniert in Datum ähnelt.
        /// </summary>
        public static string FieldFile_AngularUnit_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_AngularUnit_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spaltentrennzeichen ähnelt.
        /// </summary>
        public static string FieldFile_Column_separator {
            get {
                return ResourceManager.GetString("FieldFile_Column_separator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Koordinatentyp ähnelt.
        /// </summary>
        public static string FieldFile_CoordinateType {
            get {
                return ResourceManager.GetString("FieldFile_CoordinateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version der Koordinierungs-Referenzsystem im Projekt ähnelt.
        /// </summary>
        public static string FieldFile_CoordinateType_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_CoordinateType_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datumsart ähnelt.
        /// </summary>
        public static string FieldFile_DatumKind {
            get {
                return ResourceManager.GetString("FieldFile_DatumKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dezimaltrennzeichen ähnelt.
        /// </summary>
        public static string FieldFile_DecimalSeparator {
            get {
                return ResourceManager.GetString("FieldFile_DecimalSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string FieldFile_Description {
            get {
                return ResourceManager.GetString("FieldFile_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ostwert ähnelt.
        /// </summary>
        public static string FieldFile_Easting {
            get {
                return ResourceManager.GetString("FieldFile_Easting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ellipsoid ähnelt.
        /// </summary>
        public static string FieldFile_Ellipsoid {
            get {
                return ResourceManager.GetString("FieldFile_Ellipsoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschlussdaten ähnelt.
        /// </summary>
        public static string FieldFile_ExcludeData {
            get {
                return ResourceManager.GetString("FieldFile_ExcludeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereiche ähnelt.
        /// </summary>
        public static string FieldFile_Extents {
            get {
                return ResourceManager.GetString("FieldFile_Extents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausdehnungsauswahl ähnelt.
        /// </summary>
        public static string FieldFile_ExtentsSelection {
            get {
                return ResourceManager.GetString("FieldFile_ExtentsSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format ähnelt.
        /// </summary>
        public static string FieldFile_Format {
            get {
                return ResourceManager.GetString("FieldFile_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die Verarbeitung des Textfeldes verwendetes Format. Format besteht aus zahlreichen Potentialparametern ähnelt.
        /// </summary>
        public static string FieldFile_Format_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_Format_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string FieldFile_General {
            get {
                return ResourceManager.GetString("FieldFile_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hemisphäre ähnelt.
        /// </summary>
        public static string FieldFile_Hemisphere {
            get {
                return ResourceManager.GetString("FieldFile_Hemisphere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Instrument ähnelt.
        /// </summary>
        public static string FieldFile_InstrumentType {
            get {
                return ResourceManager.GetString("FieldFile_InstrumentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Instrumententyp, der die Daten vermessen hat ähnelt.
        /// </summary>
        public static string FieldFile_InstrumentType_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_InstrumentType_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Interpolation ähnelt.
        /// </summary>
        public static string FieldFile_InterpolationType {
            get {
                return ResourceManager.GetString("FieldFile_InterpolationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite ähnelt.
        /// </summary>
        public static string FieldFile_Latitude {
            get {
                return ResourceManager.GetString("FieldFile_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linear Einheit ähnelt.
        /// </summary>
        public static string FieldFile_LinearUnit {
            get {
                return ResourceManager.GetString("FieldFile_LinearUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lineare Einheit für Projektion und Rechteck ähnelt.
        /// </summary>
        public static string FieldFile_LinearUnit_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_LinearUnit_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        public static string FieldFile_Longitude {
            get {
                return ResourceManager.GetString("FieldFile_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NE Ecke ähnelt.
        /// </summary>
        public static string FieldFile_NECorner {
            get {
                return ResourceManager.GetString("FieldFile_NECorner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingang ähnelt.
        /// </summary>
        public static string FieldFile_NewName_Prefix {
            get {
                return ResourceManager.GetString("FieldFile_NewName_Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechtswert ähnelt.
        /// </summary>
        public static string FieldFile_Northing {
            get {
                return ResourceManager.GetString("FieldFile_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string FieldFile_OK {
            get {
                return ResourceManager.GetString("FieldFile_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad ähnelt.
        /// </summary>
        public static string FieldFile_Path {
            get {
                return ResourceManager.GetString("FieldFile_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Punktcode ähnelt.
        /// </summary>
        public static string FieldFile_PointCode {
            get {
                return ResourceManager.GetString("FieldFile_PointCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel/Beschreibung des Punktcode ähnelt.
        /// </summary>
        public static string FieldFile_PointCode_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_PointCode_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Radius ähnelt.
        /// </summary>
        public static string FieldFile_Radius {
            get {
                return ResourceManager.GetString("FieldFile_Radius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        public static string FieldFile_SaveTo {
            get {
                return ResourceManager.GetString("FieldFile_SaveTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string FieldFile_Settings {
            get {
                return ResourceManager.GetString("FieldFile_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelldateipfad ähnelt.
        /// </summary>
        public static string FieldFile_SourceFilePath {
            get {
                return ResourceManager.GetString("FieldFile_SourceFilePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Quelldatei befindet sich am gleichen Ort und hat den gleichen Namen wie das Ziel - Format .txt ähnelt.
        /// </summary>
        public static string FieldFile_SourceFilePath_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_SourceFilePath_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abstand ähnelt.
        /// </summary>
        public static string FieldFile_Spacing {
            get {
                return ResourceManager.GetString("FieldFile_Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Abstand zwischen den Koten im Geoidmodell ähnelt.
        /// </summary>
        public static string FieldFile_Spacing_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_Spacing_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abstand EW ähnelt.
        /// </summary>
        public static string FieldFile_SpacingEW {
            get {
                return ResourceManager.GetString("FieldFile_SpacingEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abstand NS ähnelt.
        /// </summary>
        public static string FieldFile_SpacingNS {
            get {
                return ResourceManager.GetString("FieldFile_SpacingNS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start Import aus der Zeile ähnelt.
        /// </summary>
        public static string FieldFile_Start_import_at_row_ {
            get {
                return ResourceManager.GetString("FieldFile_Start_import_at_row_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SW Ecke ähnelt.
        /// </summary>
        public static string FieldFile_SWCorner {
            get {
                return ResourceManager.GetString("FieldFile_SWCorner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Ziel der Datei. Hinweis: Die exportierte Datei in Folge evtl. wie gewünscht anpassen. ähnelt.
        /// </summary>
        public static string FieldFile_TargetFilePath_ToolTip {
            get {
                return ResourceManager.GetString("FieldFile_TargetFilePath_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsuchen ähnelt.
        /// </summary>
        public static string FieldFile_ToolTip_SelectPath {
            get {
                return ResourceManager.GetString("FieldFile_ToolTip_SelectPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsuchen ähnelt.
        /// </summary>
        public static string FieldFile_ToolTip_SelectSourceFile {
            get {
                return ResourceManager.GetString("FieldFile_ToolTip_SelectSourceFile", resourceCulture);
            }
        }
    }
}
