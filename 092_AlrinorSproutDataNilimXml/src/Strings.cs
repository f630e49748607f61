namespace Alrinor.Sprout.Data.NilimXml
{
    /// <summary>
    /// Texts of the NILIM XML import: file property names, messages and the exception parameters.
    /// The UICR entries are the code's hidden strings and keep their own names.
    /// </summary>
    internal static class Strings
    {
        internal const string FileNotificationMessage_GeneratedForFile = "Generated for file";
        internal const string File_Properties_Project_Name = "Project name";
        internal const string File_Properties_Project_Creator = "Project creator";
        internal const string File_Properties_File_Size = "File size";
        internal const string File_Properties_Last_Modified = "Last modified";
        internal const string File_Properties_File_Format = "File format";
        internal const string VertiCalAlignments_Warn_Unable_To_Import_Element_2_separeted_by_1 = "Vertical alignment: element at {1} starts before the element at {0}.";
        internal const string UICR_00191 = "UICR_00191";
        internal const string UICR_00192 = "UICR_00192";
        internal const string UICR_00193 = "UICR_00193";
        internal const string UICR_00194 = "UICR_00194";
    }
}
