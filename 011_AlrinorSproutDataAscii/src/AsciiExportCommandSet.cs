/*
 * Pairs a string key with a checked flag on a Caliburn.Micro PropertyChangedBase.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Data.Ascii {
    public class AsciiExportCommandSet : PropertyChangedBase {
        public string Key { get; set; }
        public bool IsChecked { get; set; }
        public override string ToString() { return null; }
    }
}
