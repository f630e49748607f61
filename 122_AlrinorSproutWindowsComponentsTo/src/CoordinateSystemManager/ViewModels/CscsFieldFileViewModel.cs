/*
 * Holds the editable description of a CSCS field file: its name, description, path and original
 * file name, four enum-valued kinds, a rectangle given by south-west and north-east corner
 * coordinates, grid spacing in the east-west and north-south directions, and a read-only flag.
 * Every property is a plain getter and setter over its own backing field, so there is no shared
 * state, validation or required call order. Four get-only EnumViewModel properties sit alongside
 * the enum-valued properties.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using System;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// The base class supplies INotifyPropertyChanged, but the setters in this class only assign
    /// their fields and raise no change notification themselves.
    /// </summary>
    public class CscsFieldFileViewModel : Caliburn.Micro.PropertyChangedBase
    {
        #region Fields

        /// <summary>
        /// Being readonly, these can be assigned only in a field initializer or a constructor of
        /// this class.
        /// </summary>
        readonly EnumViewModel _coordinateSystemKinds;
        readonly EnumViewModel _interpolationKinds;
        readonly EnumViewModel _geodeticDatumKinds;
        readonly EnumViewModel _cscsModelKinds;

        /// <summary>
        /// Strings are reference types, so all four stay null until a setter assigns them.
        /// </summary>
        String _path,
                _name,
                _description,
                _originalFileName;
        /// <summary>
        /// The enum fields start at the zero value of their type until a setter runs.
        /// </summary>
        CoordinateSystemKind _coordinateSystemKind;
        GeodeticDatumKind _geodeticDatumKind;
        CscsInterpolationKind _interpolationKind;
        CscsModelKind _cscsModelKind;
        /// <summary>
        /// Corners and spacings default to 0.0; the setters accept any double, including negative
        /// or NaN values, without checks.
        /// </summary>
        Double _southWestCornerX,
               _southWestCornerY,
               _northEastCornerX,
               _northEastCornerY,
               _spacingEastWest,
               _spacingNorthSouth;
        /// <summary>
        /// Only stored here; no setter in this class reads it, so a caller that wants to block
        /// edits has to check it before setting.
        /// </summary>
        Boolean _isReadOnly;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default value.
        /// </summary>
        public CscsFieldFileViewModel()
            : base()
        { }

        #endregion

        #region Properties

        public String Name
        {
            get
            { return _name; }
            set
            { _name = value; }
        }

        public String Description
        {
            get
            { return _description; }
            set
            { _description = value; }
        }

        public String Path
        {
            get { return _path; }
            set
            {_path = value; }
        }

        public CoordinateSystemKind CoordinateSystemKind
        {
            get { return _coordinateSystemKind; }
            set { _coordinateSystemKind = value; }
        }

        public String OriginalFileName
        {
            get
            { return _originalFileName; }
            set
            { _originalFileName = value; }
        }

        public CscsInterpolationKind InterpolationKind
        {
            get { return _interpolationKind; }
            set
            { _interpolationKind = value; }
        }

        public Double SouthWestCornerX
        {
            get
            { return _southWestCornerX; }
            set
            { _southWestCornerX = value; }
        }

        public Double SouthWestCornerY
        {
            get
            { return _southWestCornerY; }
            set
            { _southWestCornerY = value; }
        }

        public Double NorthEastCornerX
        {
            get
            { return _northEastCornerX; }
            set
            { _northEastCornerX = value; }
        }

        public Double NorthEastCornerY
        {
            get
            { return _northEastCornerY; }
            set
            { _northEastCornerY = value; }
        }

        public Double SpacingNorthSouth
        {
            get
            { return _spacingNorthSouth; }
            set
            { _spacingNorthSouth = value; }
        }

        public Double SpacingEastWest
        {
            get
            { return _spacingEastWest; }
            set
            { _spacingEastWest = value; }
        }

        /// <summary>
        /// Get-only, so bindings can read this but never replace it.
        /// </summary>
        public EnumViewModel CoordinateSystemKinds
        {
            get
            { return _coordinateSystemKinds; }
        }

        public EnumViewModel InterpolationKinds
        {
            get
            { return _interpolationKinds; }
        }

        public Boolean IsReadOnly
        {
            get
            { return _isReadOnly; }
            set
            { _isReadOnly = value; }
        }

        public EnumViewModel GeodeticDatumKinds
        {
            get
            { return _geodeticDatumKinds; }
        }

        public GeodeticDatumKind GeodeticDatumKind
        {
            get
            { return _geodeticDatumKind; }
            set
            { _geodeticDatumKind = value; }
        }

        /// <summary>
        /// The property name is spelled CSCSModelKind, unlike its field and type, so any binding
        /// path has to use this exact casing.
        /// </summary>
        public CscsModelKind CSCSModelKind
        {
            get
            { return _cscsModelKind; }
            set
            { _cscsModelKind = value; }
        }

        /// <summary>
        /// Like the other list properties, this just returns the readonly field.
        /// </summary>
        public EnumViewModel CSCSModelKinds
        {
            get
            { return _cscsModelKinds; }
        }

        #endregion
    }
}
