/*
 * Holds the settings of one geoid field file as plain properties for a view to bind to: name,
 * description, file path, coordinate system kind, ellipsoid, interpolation kind, the south-west
 * and north-east corners of the covered area, the grid spacing in each direction and two flags.
 * Each property reads or writes one private field directly, with no checks on value, range or
 * order between fields. Two get-only properties return EnumViewModel fields.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public class GeoidFieldFileViewModel : PropertyChangedBase
    {
        #region Fields

        private readonly EnumViewModel _coordinateSystemKinds;
        private readonly EnumViewModel _interpolationKinds;

        private string _installerName;
        private string _fileName;
        private string _description;
        private CoordinateSystemKind _coordinateSystemKind;
        private string _ellipsoidName;
        private GeoidInterpolationKind _interpolationKind;

        private double _southWestCornerX;
        private double _southWestCornerY;

        private double _northEastCornerX;
        private double _northEastCornerY;

        private double _spacingNorthSouth;
        private double _spacingEastWest;

        private bool _applyOnTheLocalSide;
        private bool _isReadOnly;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: null strings, zero corners and spacings, false flags
        /// and the zero value of each enum.
        /// </summary>
        public GeoidFieldFileViewModel()
            : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Name is backed by _installerName, so reading or writing Name is reading or writing that
        /// field.
        /// </summary>
        public string Name
        {
            get { return _installerName; }

            set
            {
                _installerName = value;
            }
        }

        public string Description
        {
            get { return _description; }

            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Path is backed by _fileName. The text is stored as given, with no check that it names an
        /// existing file.
        /// </summary>
        public string Path
        {
            get { return _fileName; }

            set
            {
                _fileName = value;

            }
        }

        public CoordinateSystemKind CoordinateSystemKind
        {
            get { return _coordinateSystemKind; }

            set
            {
                _coordinateSystemKind = value;
            }
        }

        public string EllipsoidName
        {
            get { return _ellipsoidName; }

            set
            {
                _ellipsoidName = value;
            }
        }

        public GeoidInterpolationKind InterpolationKind
        {
            get { return _interpolationKind; }

            set
            {
                _interpolationKind = value;
            }
        }

        /// <summary>
        /// Nothing keeps this corner south and west of NorthEastCornerX/Y. For example, a pair set
        /// as SW (10, 50) and NE (5, 40) is stored exactly as set.
        /// </summary>
        public double SouthWestCornerX
        {
            get { return _southWestCornerX; }

            set
            {
                _southWestCornerX = value;
            }
        }

        public double SouthWestCornerY
        {
            get { return _southWestCornerY; }

            set
            {
                _southWestCornerY = value;
            }
        }

        public double NorthEastCornerX
        {
            get { return _northEastCornerX; }

            set
            {
                _northEastCornerX = value;
            }
        }

        public double NorthEastCornerY
        {
            get { return _northEastCornerY; }

            set
            {
                _northEastCornerY = value;
            }
        }
        
        /// <summary>
        /// Zero or negative spacing is stored as given, the same as any other value.
        /// </summary>
        public double SpacingNorthSouth
        {
            get { return _spacingNorthSouth; }

            set
            {
                _spacingNorthSouth = value;
            }
        }

        public double SpacingEastWest
        {
            get { return _spacingEastWest; }

            set
            {
                _spacingEastWest = value;
            }
        }

        public bool ApplyOnTheLocalSide
        {
            get { return _applyOnTheLocalSide; }

            set
            {
                _applyOnTheLocalSide = value;
            }
        }

        public EnumViewModel CoordinateSystemKinds
        {
            get { return _coordinateSystemKinds; }
        }

        public EnumViewModel InterpolationKinds
        {
            get { return _interpolationKinds; }
        }

        /// <summary>
        /// No other member of this class reads IsReadOnly, so setting it does not stop the other
        /// setters from changing their fields.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }

            set
            {
                _isReadOnly = value;
            }
        }

        #endregion
    }
}
