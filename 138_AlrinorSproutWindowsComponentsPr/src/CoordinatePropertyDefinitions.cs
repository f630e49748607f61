/*
 * Groups the property-grid definitions for a position's local grid, local geodetic, local
 * Cartesian, WGS84 geodetic and WGS84 Cartesian ordinates, along with two position selectors and
 * two local-grid height definitions, and exposes them as combined sequences. Callers must assign
 * every list and definition through the setters before reading the combined sequences, because
 * Enumerable.Concat throws on a null source. SetReadOnlyFlags first locks every ordinate
 * definition and then unlocks only the group that matches the position's kind.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class CoordinatePropertyDefinitions
    {
        IList<PropertyDefinition> localCartesianProperties;
        IList<PropertyDefinition> localGeodeticProperties;
        PropertyDefinition localGridEllipsoidalHeightProperty;
        PropertyDefinition localGridGeoidSeparationProperty;
        IList<PropertyDefinition> localGridProperties;
        PropertyDefinition localPositionSelector;
        IList<PropertyDefinition> wgs84CartesianProperties;
        IList<PropertyDefinition> wgs84GeodeticProperties;
        PropertyDefinition wgs84PositionSelector;

        public IEnumerable<PropertyDefinition> AllOrderedProperties
        {
            get
            {
                // Display order is: local selector, grid ordinates, ellipsoidal height, geoid
                // separation, local geodetic, local Cartesian, WGS84 selector, WGS84 geodetic,
                // then WGS84 Cartesian. The list references are captured when the getter runs, but
                // their items are read only when the sequence is enumerated.
                return new List<PropertyDefinition>{LocalPositionSelector}
                    .Concat(LocalGridProperties)
                    .Concat(new []{LocalGridEllipsoidalHeightProperty})
                    .Concat(new []{LocalGridGeoidSeparationProperty})
                    .Concat(LocalGeodeticProperties)
                    .Concat(LocalCartesianProperties)
                    .Concat(new []{WGS84PositionSelector})
                    .Concat(WGS84GeodeticProperties)
                    .Concat(WGS84CartesianProperties);
            }
        }

        public IEnumerable<PropertyDefinition> AllOrdinateProperties
        {
            get
            {
                // Ordinates only: the two selectors and the ellipsoidal height and geoid
                // separation definitions are left out, so the read-only helpers never change them.
                return LocalGridProperties
                    .Concat(LocalGeodeticProperties)
                    .Concat(LocalCartesianProperties)
                    .Concat(WGS84GeodeticProperties)
                    .Concat(WGS84CartesianProperties);
            }
        }

        public IList<PropertyDefinition> LocalCartesianProperties
        {
            get { return localCartesianProperties; }
            set { localCartesianProperties = value; }
        }

        public IList<PropertyDefinition> LocalGeodeticProperties
        {
            get { return localGeodeticProperties; }
            set { localGeodeticProperties = value; }
        }

        public PropertyDefinition LocalGridEllipsoidalHeightProperty
        {
            get { return localGridEllipsoidalHeightProperty; }
            set { localGridEllipsoidalHeightProperty = value; }
        }

        public PropertyDefinition LocalGridGeoidSeparationProperty
        {
            get { return localGridGeoidSeparationProperty; }
            set { localGridGeoidSeparationProperty = value; }
        }

        public IList<PropertyDefinition> LocalGridProperties
        {
            get { return localGridProperties; }
            set { localGridProperties = value; }
        }

        public PropertyDefinition LocalPositionSelector
        {
            get { return localPositionSelector; }
            set { localPositionSelector = value; }
        }

        public IEnumerable<PropertyDefinition> LocalProperties
        {
            get
            {
                // Unlike AllOrderedProperties, this leaves out the ellipsoidal height and geoid
                // separation definitions.
                return
                    LocalGridProperties.Concat(LocalGeodeticProperties).Concat(LocalCartesianProperties);
            }
        }

        public IList<PropertyDefinition> WGS84CartesianProperties
        {
            get { return wgs84CartesianProperties; }
            set { wgs84CartesianProperties = value; }
        }

        public IList<PropertyDefinition> WGS84GeodeticProperties
        {
            get { return wgs84GeodeticProperties; }
            set { wgs84GeodeticProperties = value; }
        }

        public PropertyDefinition WGS84PositionSelector
        {
            get { return wgs84PositionSelector; }
            set { wgs84PositionSelector = value; }
        }

        public IEnumerable<PropertyDefinition> WGS84Properties
        {
            get
            {
                // The WGS84 selector is not included; only the geodetic and Cartesian ordinates
                // are.
                return
                    WGS84GeodeticProperties.Concat(WGS84CartesianProperties);
            }
        }

        /// <summary>
        /// Marks every definition in AllOrdinateProperties read-only, leaving selectors and height
        /// definitions untouched.
        /// </summary>
        public void SetAllReadOnly()
        {
            foreach (var property in AllOrdinateProperties)
            {
                property.IsReadOnly = true;
            }
        }

        /// <summary>
        /// The inverse of SetAllReadOnly, covering the same set of ordinate definitions.
        /// </summary>
        public void SetAllWriteable()
        {
            foreach (var property in AllOrdinateProperties)
            {
                property.IsReadOnly = false;
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins, so a position matching several
        /// tests gets only the first group unlocked. If no test matches, every ordinate stays
        /// read-only. For example, a WGS84 Cartesian position fails the first five tests, and only
        /// WGS84CartesianProperties ends up writable.
        /// </summary>
        public void SetReadOnlyFlags(IPosition position)
        {
            // Locking everything first clears any flags left over from a previously shown
            // position, before one group is reopened.
            SetAllReadOnly();

            if (position.IsLocalGrid())
            {
                foreach (var property in LocalGridProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
            // A vertical position unlocks the same local grid group as a local grid position.
            if (position.IsVertical())
            {
                foreach(var property in LocalGridProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
            if (position.IsLocalCartesian())
            {
                foreach (var property in LocalCartesianProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
            if (position.IsLocalEllipsoidal())
            {
                foreach (var property in LocalGeodeticProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
            // The WGS84 tests come after every local test, so a position that also satisfies a
            // local test never reaches them.
            if (position.IsWGS84Ellipsoidal())
            {
                foreach (var property in WGS84GeodeticProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
            if (position.IsWGS84Cartesian())
            {
                foreach (var property in WGS84CartesianProperties)
                {
                    property.IsReadOnly = false;
                }
                return;
            }
        }
    }
}
