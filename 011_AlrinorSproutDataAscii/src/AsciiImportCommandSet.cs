/*
 * Pairs a string key with a column definition item from the project model.
 */
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Data.Ascii {
    public class AsciiImportCommandSet {
        public ColumnDefinitionItem ColumnDefinitionItem { get; set; }
        public string Key { get; set; }
    }
}
