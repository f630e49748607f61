/*
 * Defines fixed Guid codes for kinds of items, such as drives, folders, files and survey jobs, and
 * turns a code back into a display name. Each code is a static readonly field, set once when the
 * class is first used. GetDataTypeName compares an incoming Guid against these fields one after
 * another. It returns the text of the first match from the generated resource class. The class is
 * abstract and has only static members, so callers reach it through the type name and never create
 * an instance. A code that matches no field falls through to the unknown-type name at the end.
 */
namespace Alrinor.Sprout.Web
{
    /// <summary>
    /// Describes the type of an item.
    /// </summary>
    public abstract class DataType
    {
        /// <summary>
        /// CAD files.
        /// </summary>
        public static readonly System.Guid CadFiles
            = new("64B316DC-42F2-49EE-888A-751CCB4E1E95");

        /// <summary>
        /// Code List.
        /// </summary>
        public static readonly System.Guid CodeList
            = new("E161C3A7-DBD8-4AD9-8203-DF2A40CA4CCB");

        /// <summary>
        /// Data file.
        /// </summary>
        public static readonly System.Guid DataFile
            = new("2D279E33-5A82-40EE-B90B-B2EF4918BD00");

        /// <summary>
        /// Storage drive.
        /// </summary>
        public static readonly System.Guid Drive
            = new("E601EF09-D30C-4833-847A-8C249712FF71");

        /// <summary>
        /// DTM job.
        /// </summary>
        public static readonly System.Guid DtmJob
            = new("FFF26FF3-7D78-43EC-9B86-F1EDE19D75EE");

        /// <summary>
        /// Folder.
        /// </summary>
        public static readonly System.Guid Folder
            = new("57ED8823-A11E-4D12-ABE5-152212AD97C1");

        /// <summary>
        /// Generic job.
        /// </summary>
        public static readonly System.Guid GenericJob
            = new("926E48F1-E6D6-49F0-959A-91C0948828EE");

        /// <summary>
        /// Map files.
        /// </summary>
        public static readonly System.Guid MapFiles
            = new("64B316DC-42F2-49EE-888A-751CCB4E1E95");

        /// <summary>
        /// Image files.
        /// </summary>
        public static readonly System.Guid ImageFiles
            = new("AA310E39-E029-44DA-A674-EB45827D10C8");

        /// <summary>
        /// Job files.
        /// </summary>
        public static readonly System.Guid JobFiles
            = new("1268DE48-E219-41F4-9AEB-B9B8F8108E56");

        /// <summary>
        /// Network location.
        /// </summary>
        public static readonly System.Guid NetworkDrive
            = new("1C628354-DD5D-42F9-ACB7-D3C576824850");

        /// <summary>
        /// Optical disk.
        /// </summary>
        public static readonly System.Guid OpticalDisc
            = new("E64E11A8-1042-4C40-B288-CEC7936924FB");

        /// <summary>
        /// Point job.
        /// </summary>
        public static readonly System.Guid PointJob
            = new("41D094AB-12F3-4EB8-A7DF-8D606F3DB162");

        /// <summary>
        /// Rail job.
        /// </summary>
        public static readonly System.Guid RailJob
            = new("68CD9F48-CCA7-4ED4-8F76-8E04D32E6E42");

        /// <summary>
        /// Removable storage.
        /// </summary>
        public static readonly System.Guid RemovableDrive
            = new("997F46C5-6C77-4DC8-8C01-7195B96A177E");

        /// <summary>
        /// Road job.
        /// </summary>
        public static readonly System.Guid RoadJob
            = new("F0140BFD-EEE8-44E5-8EE1-E5E0E116F752");

        /// <summary>
        /// Tunnel job.
        /// </summary>
        public static readonly System.Guid Tunnel
            = new("2DD9DA62-515C-4720-ACF4-6B51E48669C8");

        /// <summary>
        /// Coordinate System Folder
        /// </summary>
        public static readonly System.Guid CoordinateSystems
            = new("4d10bfa6-f986-11ec-b939-0242ac120002");

        /// <summary>
        /// Coordinate System
        /// </summary>
        public static readonly System.Guid CoordinateSystem
            = new("ed32c571-2cb5-4b02-8914-0167bcc4e4e6");


        /// <summary>
        /// Gets the data type name from the coded value
        /// </summary>
        /// <param name="dataType">The type.</param>
        /// <returns>The name of the data type</returns>
        public static string GetDataTypeName(System.Guid dataType)
        {
            // The checks run top to bottom and the first match returns. CadFiles and MapFiles hold
            // the same Guid value, so a MapFiles code also stops here and gets the CAD files name.
            // No later check mentions MapFiles.
            if (dataType.Equals(CadFiles)) {
                // Names come from the generated Properties.Resources class, so the returned text
                // follows that class's culture setting rather than being fixed in code.
                return Properties.Resources.DataType_CadFiles;
            }
            if (dataType.Equals(CodeList)) {
                return Properties.Resources.DataType_Code_List;
            }
            if (dataType.Equals(DataFile)) {
                return Properties.Resources.DataType_Data_File;
            }
            // The Drive code maps to the hard disk drive name, not a generic drive name.
            if (dataType.Equals(Drive)) {
                return Properties.Resources.DataType_Hard_Disk_Drive;
            }
            // For Guid, == and Equals both compare the full 128-bit value, so mixing the two forms
            // here gives the same results.
            if (dataType == Folder) {
                return Properties.Resources.DataType_Folder;
            }
            if (dataType == ImageFiles) {
                return Properties.Resources.DataType_Image_files;
            }
            if (dataType == JobFiles) {
                return Properties.Resources.DataType_Job_files;
            }
            if (dataType.Equals(NetworkDrive)) {
                return Properties.Resources.DataType_Network_Location;
            }
            // OpticalDisc returns the same removable storage name as RemovableDrive below. A
            // caller therefore cannot tell these two codes apart from the returned string alone.
            if (dataType == OpticalDisc) {
                return Properties.Resources.DataType_Removable_Storage;
            }
            if (dataType.Equals(RailJob)) {
                return Properties.Resources.DataType_Rail_Job;
            }
            if (dataType == RemovableDrive) {
                return Properties.Resources.DataType_Removable_Storage;
            }
            if (dataType == RoadJob) {
                return Properties.Resources.DataType_Road_Job;
            }
            if (dataType == Tunnel) {
                return Properties.Resources.DataType_Tunnel_Job;
            }
            // DtmJob, PointJob and GenericJob are declared before other fields but are checked
            // after them. Because no two of these values are equal, this order does not change any
            // result.
            if (dataType == DtmJob) {
                return Properties.Resources.DataType_DTM_Job;
            }
            if (dataType == PointJob) {
                return Properties.Resources.DataType_Point_Job;
            }
            if (dataType == GenericJob) {
                return Properties.Resources.DataType_Job;
            }
            // CoordinateSystems was built from a lowercase string. Guid parsing accepts hex digits
            // in either case, so it compares equal to the same value written in uppercase.
            if (dataType == CoordinateSystems) {
                return Properties.Resources.DataType_Coordinate_Systems;
            }
            if (dataType == CoordinateSystem) {
                return Properties.Resources.DataType_Coordinate_System;
            }
            // Any other code returns the unknown-type name, for example Guid.Empty or a Guid from
            // another source. The method never returns null for an unmatched code.
            return Properties.Resources.DataType_Unknown;
        }
    }
}
