/*
 * Writes a code table to a text file in the Idex format. The constructor opens the output stream.
 * ExportCodeTable filters the table to its Basic codes, flattens the code groups into one list,
 * and writes a CODE header section followed by an INFORMATION section. Each section is built as a
 * dictionary of keyed components: strings, nested dictionaries or IdexFormat tables.
 * WriteIdexSection walks these recursively and picks how to write each entry from the kind
 * IdexFields reports for its key. Disposing the writer in ExportCodeTable also closes the stream
 * opened here, so one instance serves one export.
 */
using Alrinor.Sprout.Data.Idex.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.Idex.Export
{
    /// <summary>
    /// Implementation of an Idex export file.
    /// </summary>
    internal sealed class IdexFileExport : IdexFile
    {
        // members

        private readonly string fileName;

        // constructor

        public IdexFileExport(string fileName)
        {
            // An empty name is rejected with the same ArgumentNullException as a null one.
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

            // Kept only so ExportCodeTable can report the written file in its ExportResult.
            this.fileName = fileName;

            // format provider
            FormatProvider = CultureInfo.InvariantCulture;

            // number styles
            NumberStyles = NumberStyles.Any;

            // stream
            IdexFileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
        }

        // methods

        public ExportResult ExportCodeTable(ICodeTable codeTable, DataContext context)
        {
            if (codeTable == null) throw new ArgumentNullException("codeTable");
            if (context == null) throw new ArgumentNullException("context");
            // Filtering comes before anything is written, so codes outside the Basic
            // classification never reach the file.
            codeTable = CodeClassification.Basic.Filter(codeTable);

            var exportResult = new ExportResult(new FileInfo(fileName)) { DataFormat = "Basic" };
            // Codes are flattened in group order, and a code's position in this list gives the
            // 1-based index used by both the codes table and the attribute table. Both tables must
            // therefore be built from this same list.
            var codes = codeTable.CodeGroups.SelectMany(g => g.Codes).ToList();

            // Disposing the StreamWriter flushes it and closes IdexFileStream as well.
            using (StreamWriter streamWriter = new StreamWriter(IdexFileStream))
            {
                WriteIdexHeader(streamWriter, context);
                // Leaves a blank line between the CODE and INFORMATION sections.
                streamWriter.WriteLine();
                WriteIdexDefinitions(streamWriter, codes, codeTable);

                // Set only once both sections are written. An exception while writing propagates
                // instead of returning a result.
                exportResult.HasDataExported = true;
            }

            return exportResult;
        }

        // private static

        private static string IdexString(object input)
        {
            // Surrounds the text with double quotes, so Code1 becomes "Code1". The cast requires a
            // string argument.
            return "\"" + (string)input + "\"";
        }

        /// <summary>
        /// Writes one key, a tab and the value on a single line. An empty or missing key or value
        /// writes nothing.
        /// </summary>
        private static void WriteIdexElement(object streamWriter, object key, object value, string indent = null)
        {
            if (streamWriter == null) return;
            if (string.IsNullOrEmpty((string)key)) return;
            if (string.IsNullOrEmpty((string)value)) return;

            ((TextWriter)streamWriter).WriteLine(indent + key + "\t" + value);
        }

        /// <summary>
        /// Writes the key with the table header, then one line per row indented by a further tab,
        /// then the end key at the key's own indent.
        /// </summary>
        private static void WriteIdexFormat(object streamWriter, object key, object idexformat, string indent = null)
        {
            if (streamWriter == null) return;
            if (idexformat == null) return;

            if (string.IsNullOrEmpty((string)key)) return;
            ((TextWriter)streamWriter).WriteLine(indent + key + "\t" + ((IdexFormat)idexformat).GetFormattedHeader());

            for (int i = 0; i < ((IdexFormat)idexformat).Count; i++)
            {
                ((TextWriter)streamWriter).WriteLine(indent + "\t" + ((IdexFormat)idexformat).GetFormattedLine(i, null));
            }

            ((TextWriter)streamWriter).WriteLine(indent + Conversion.GetEndKey((string)key));
        }

        // private

        // layers

        private object CreateIdexAttributesComponents(IList<ICode> codes)
        {
            // The comma and semicolon are handed to IdexFormat as its separators.
            var idexFormat = new IdexFormat(',', ';');
            idexFormat.AddDataNames(new List<string> { "Name", "Data type", "Layer no.", "Code", "Code index", "Declaration", "Current value", "Can change value", "Can change layer", "Can change declaration", "Read only" });

            for (int i = 0; i < codes.Count; i++)
            {
                // A code without attributes adds no rows but still uses up its index, so later
                // codes keep layer numbers equal to their code index.
                var code = codes[i]; if (code.Attributes == null || code.Attributes.Count == 0) continue;
                string codeName = code.Name;
                // For example, the third code (i = 2) gets layer 3, which matches its Index and
                // Layer no. in CreateIdexCodesComponents.
                int attributeLayerIndex = i + 1; // index shifting
                
                foreach (var attribute in code.Attributes)
                {
                    string attributeName = attribute.Name;
                    object attributeValue = attribute.DefaultValue;

                    string valueText = string.Empty;
                    // Only Text, Int and Real give a current value, and only when the default has
                    // the matching runtime type. Any other case leaves the cell empty. Text is
                    // quoted, and numbers use the invariant culture, so 2.5 is written as 2.5
                    // rather than 2,5.
                    switch (attribute.AttributeType)
                    {
                        case CodeAttributeType.Text:
                            var attributeDefaultValue = attributeValue as string;
                            if (!string.IsNullOrEmpty(attributeDefaultValue))
                                valueText = IdexString(attributeDefaultValue);
                            break;
                        case CodeAttributeType.Int:
                            if (attributeValue is int)
                                valueText = ((int)attributeValue).ToString(FormatProvider);
                            break;
                        case CodeAttributeType.Real:
                            if (attributeValue is double)
                                valueText = ((double)attributeValue).ToString(FormatProvider);
                            break;
                    }

                    // Cells follow the order of the data names. Declaration is ConstValue only for
                    // Fixed attributes, Can change declaration is ConstValue only for Mandatory
                    // ones, and Read only is always ConstValue. PadLeft right-aligns each cell to
                    // a minimum width and does not cut longer text.
                    idexFormat.AddFormattedRow(new List<string> {
                        IdexString(attributeName).PadLeft(10),
                        Conversion.ToAttributeDataType(attribute.AttributeType).PadLeft(10),
                        attributeLayerIndex.ToString(FormatProvider).PadLeft(6),
                        IdexString(codeName).PadLeft(10),
                        string.Empty.PadLeft(6),
                        (attribute.AttributeKind == CodeAttributeKind.Fixed ? Alrinor.Sprout.Data.Idex.Base.Conversion.ConstValue : Alrinor.Sprout.Data.Idex.Base.Conversion.FreeValue).PadLeft(10),
                        valueText.PadLeft(10),
                        string.Empty.PadLeft(6),
                        string.Empty.PadLeft(6),
                        (attribute.AttributeKind == CodeAttributeKind.Mandatory ? Alrinor.Sprout.Data.Idex.Base.Conversion.ConstValue : Alrinor.Sprout.Data.Idex.Base.Conversion.FreeValue).PadLeft(10),
                        Alrinor.Sprout.Data.Idex.Base.Conversion.ConstValue.PadLeft(10)
                    });
                }
            }

            return idexFormat;
        }

        private object CreateIdexChoiceListComponents()
        {
            // Only the header is added, so the choice list is written as a table with no rows.
            var idexFormat = new IdexFormat(',', ';');
            idexFormat.AddDataNames(new List<string> { "Selected", "Item" });
            return idexFormat;
        }

        private object CreateIdexCodeListComponents(IList<ICode> codes, ICodeTable codeTable)
        {
            // Returning null makes WriteIdexDefinitions leave out the Codelist entry altogether.
            if (codes == null || codes.Count == 0) return null;
            if (codeTable == null) return null;

            var codeListComponents = new Dictionary<string, object>();

            // A table without a name falls back to INSTRUMENT, the same key as the single layer
            // defined in CreateIdexLayersComponents.
            string codelistName = string.IsNullOrEmpty(codeTable.Name) ? "INSTRUMENT" : codeTable.Name;
            codeListComponents.Add("CodeList", IdexString(codelistName)); 

            // creator (optional)
            var contact = codeTable.Creator;
            if (contact != null && !string.IsNullOrEmpty(contact.Name))
            {
                string user = contact.Name;
                // Longer creator names keep only their first 30 characters.
                if (user.Length > 30) user = user.Substring(0, 30);
                codeListComponents.Add("User", IdexString(user));
            }

            // created (optional)
            var created = codeTable.Created;
            // DateTime.MinValue is treated as "no creation date", and the Date entry is omitted.
            // Unlike the other values, the date is written without quotes, with the day unpadded
            // and an abbreviated month name.
            if (created != DateTime.MinValue) codeListComponents.Add("Date", created.ToString("d MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture));
            // note: invariant culture is needed, otherwise MMM value is localized, which is not allowed by the specification (unless en culture is set).

            // codes
            object idexCodes = CreateIdexCodesComponents(codes);
            // CreateIdexCodesComponents never returns null, so this entry is always present. The
            // same holds for the attribute table below.
            if (idexCodes != null) codeListComponents.Add("Codes", idexCodes);

            // attributes
            object idexAttributes = CreateIdexAttributesComponents(codes);
            if (idexAttributes != null) codeListComponents.Add("AttributeTable", idexAttributes);

            return codeListComponents;
        }

        private object CreateIdexCodesComponents(IList<ICode> codes)
        {
            var idexFormat = new IdexFormat(',', ';');
            idexFormat.AddDataNames(new List<string> { "Index", "Code", "Description", "Layer no.", "Layer count", "Quick code" });

            for (int i = 0; i < codes.Count; i++)
            {
                var code = codes[i];
                // The same 1-based index fills both Index and Layer no., and every code spans
                // exactly one layer.
                int codeIndex = i + 1; // index shifting
                // int.Parse only checks that the quick code is numeric, and a non-numeric one
                // throws and aborts the export. The cell receives the original string, and
                // int.MinValue just marks that no quick code is present.
                int quickCode; if (string.IsNullOrEmpty(code.QuickCode)) quickCode = int.MinValue; else quickCode = int.Parse(code.QuickCode);

                string codeName = code.Name;
                
                idexFormat.AddFormattedRow(new List<string>
                {
                    codeIndex.ToString(FormatProvider).PadLeft(6),
                    IdexString(codeName).PadLeft(10),
                    IdexString(code.Description).PadLeft(18),
                    codeIndex.ToString(FormatProvider).PadLeft(6),
                    1.ToString(FormatProvider).PadLeft(6),
                    (quickCode == int.MinValue ? string.Empty : code.QuickCode).PadLeft(6)
                });
            }

            return idexFormat;
        }

        private object CreateIdexLayersComponents()
        {
            var idexFormat = new IdexFormat(',', ';');
            idexFormat.AddDataNames(new List<string> { "NoLev", "Key" });
            // Defines a single layer, number 1, keyed INSTRUMENT.
            idexFormat.AddFormattedRow(new List<string> {
                1.ToString(FormatProvider).PadLeft(6),
                IdexString("INSTRUMENT").PadLeft(10)
            });

            return idexFormat;
        }

        private void WriteIdexDefinitions(StreamWriter streamWriter, IList<ICode> codes, ICodeTable codeTable)
        {
            // DefLevel, Choicelist and Codelist are nested under INFORMATION. How each one is
            // written depends on the kind IdexFields reports for its key.
            var idexDefinitions = new Dictionary<string, object>();

            object idexLayers = CreateIdexLayersComponents();
            if (idexLayers != null) idexDefinitions.Add("DefLevel", idexLayers);

            object idexChoiceList = CreateIdexChoiceListComponents();
            if (idexChoiceList != null) idexDefinitions.Add("Choicelist", idexChoiceList);

            object idexCodeList = CreateIdexCodeListComponents(codes, codeTable);
            if (idexCodeList != null) idexDefinitions.Add("Codelist", idexCodeList);

            WriteIdexSection(streamWriter, "INFORMATION", idexDefinitions);
        }

        private void WriteIdexHeader(StreamWriter streamWriter, DataContext context)
        {
            // The CodeFormat value matches the DataFormat set on the ExportResult.
            var idexDefinitions = new Dictionary<string, object> { { "CodeFormat", "Basic" } };

            var applicationVersion = context.ApplicationInformation;
            // Without application information, the version is the quoted text 1.0, a tab, then 1.
            // Otherwise it is the product name and version, separated by a tab inside the quotes.
            string version = (applicationVersion == null ? IdexString("1.0" + "\t" + 1) : IdexString(applicationVersion.ProductName + "\t" + applicationVersion.Version));

            idexDefinitions.Add("Version", version);

            // header

            WriteIdexSection(streamWriter, "CODE", idexDefinitions);
        }

        private void WriteIdexSection(StreamWriter streamWriter, string key, Dictionary<string, object> components, string indent = null)
        {
            // An empty key writes nothing, not even an end key.
            if (string.IsNullOrEmpty(key)) return;

            streamWriter.WriteLine(indent + key);

            // Every entry is indented one tab deeper than the section key it belongs to.
            foreach (var component in components)
            {
                var keyKind = IdexFields.GetKeyKind(component.Key);
                switch (keyKind)
                {
                    // Keys that IdexFields does not recognise, and data-name keys, are dropped
                    // without output.
                    case IdexKeyKind.Unknown:
                    case IdexKeyKind.DataName:
                        break;

                    case IdexKeyKind.Section:
                    case IdexKeyKind.Subsection:
                        // A value whose type does not fit its key kind, such as a string under a
                        // Section key, is skipped silently.
                        var subComponent = component.Value as Dictionary<string, object>;
                        if (subComponent == null) break;
                        // Nested sections and tables are preceded by a blank line, while simple
                        // elements are not.
                        streamWriter.WriteLine();
                        // Recursion adds one tab of indent per nesting level.
                        WriteIdexSection(streamWriter, component.Key, subComponent, indent + "\t");
                        break;

                    case IdexKeyKind.Setting:
                    case IdexKeyKind.Element:
                        string value = component.Value as string;
                        // Empty strings are skipped here before WriteIdexElement is called.
                        if (string.IsNullOrEmpty(value)) break;
                        WriteIdexElement(streamWriter, component.Key, value, indent + "\t");
                        break;

                    case IdexKeyKind.Format:
                        var format = component.Value as IdexFormat;
                        if (format == null) break;
                        streamWriter.WriteLine();
                        WriteIdexFormat(streamWriter, component.Key, format, indent + "\t");
                        break;
                }
            }

            // Closes the section with its end key, at the same indent as the opening key.
            streamWriter.WriteLine(indent + Conversion.GetEndKey(key));
        }
    }
}
