/*
 * Bundles the settings for one ASCII import: geodetic datum, height kind, linear and angular
 * units, point role, coordinate format, attribute separator, column content definition, reader and
 * culture. It can be built from separate arguments or from an IAsciiImportTemplate, and a static
 * method relates it to AsciiTemplate.
 */
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.Ascii {
    public class AsciiImportParameter {
        /// <summary>
        /// These public fields are readonly, so only a constructor can assign them and they stay
        /// fixed afterward.
        /// </summary>
        public readonly ColumnContentDefinition ColumnContentDefinition;
        public readonly GeodeticDatumKind GeodeticDatumKind;
        public readonly HeightKind HeigtKind;
        public readonly LinearUnit LinearUnit;
        public readonly PointRole PointRole;
        public readonly GeodeticCoordinateFormatKind GeodeticFileType;
        public readonly AsciiReader AsciiReader;
        public readonly string AttributeSeparator;
        public readonly CultureInfo ImportCulture;

        private readonly AngularUnit _angularUnit;
        private string _name;

        public AsciiImportParameter(string name, GeodeticDatumKind geodeticDatumKind, HeightKind heightKind,
            LinearUnit linearUnit, AngularUnit angularUnit, PointRole pointRole, GeodeticCoordinateFormatKind geodeticFileType,
            string attributeSeparator, ColumnContentDefinition columnContentDefinition,
            AsciiReader asciiReader, CultureInfo importCulture) { }
        public AsciiImportParameter(IAsciiImportTemplate iAsciiImportTemplate) { }

        public string Name {
            get { return _name; }
            // Private setter: Name can be changed only from inside this class.
            private set { _name = value; }
        }

        public static AsciiTemplate CreateAsciiTemplate(AsciiImportParameter asciiImportParameter) { return null; }

        public override string ToString() { return null; }
    }
}
