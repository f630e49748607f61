/*
 * Covers lookups and equality across domain types: format from a file name, virtual point
 * validity, and equality and hashing of property sets, ionosphere values, antennas and interior
 * orientations. Other tests cover code attribute realization and filtering GNSS errors by time
 * window. Each test builds its objects inline and asserts one rule.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Dom.Tests
{
    public class DomLookupAndEqualityTests
    {
        [Fact]
        public void Data_FileNameWithoutExtensionHasUnknownFormat()
        {
            // A file name with no extension maps to Unknown.
            Assert.Equal(DataSourceMetadata.DataFormat.Unknown, DataSourceMetadata.DataFormatFromFileName("points"));
        }

        [Fact]
        public void Points_VirtualPointMadeFromIdIsValid()
        {
            Assert.True(new VirtualAbstractPoint("P1").IsValid);
        }

        [Fact]
        public void Bim_PropertySetsWithOtherPropertiesAreNotEqual()
        {
            // Both sets have the same name, but a has one property and b none. Equals and the
            // metadata comparer must both see the difference.
            var a = new IfcPropertySet { Name = "Pset", Properties = new List<IIfcProperty> { new IfcPropertySingleValue { Name = "Width" } } };
            var b = new IfcPropertySet { Name = "Pset", Properties = new List<IIfcProperty>() };

            Assert.False(a.Equals(b));
            Assert.False(IfcPropertySetMetadata.AreEqual(a, b));
        }

        [Fact]
        public void Coding_EmptyOptionalRealAttributeIsNotRealized()
        {
            // An empty string stored for a Real attribute yields no value.
            var instance = new CodeInstance { Attributes = new Dictionary<string, object> { { "Depth", string.Empty } } };
            var attribute = new CodeAttribute { Name = "Depth", AttributeType = CodeAttributeType.Real };

            Assert.False(instance.TryGetAttributeValue(attribute, out _));
        }

        [Fact]
        public void Gnss_BeidouIonosWithSameValuesAreEqualAndHashAlike()
        {
            var a = new BeidouIono { WN = 12, Tow = 3600, A0 = 1.5e-8 };
            var b = new BeidouIono { WN = 12, Tow = 3600, A0 = 1.5e-8 };

            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
        }

        [Fact]
        public void Gnss_ErrorAfterTheOccupationIsNotReported()
        {
            // The error's epoch is 500 s into week 2000, which is after the 0–100 s window, so no
            // error is returned.
            var result = new GNSSKernelResult
            {
                Errors = new List<IGNSSProcessingError> { new GNSSProcessingError { Epoch = new GPSTime(2000, 500.0) } }
            };

            Assert.Empty(result.GetGNSSProcessingErrors(new GPSTime(2000, 0.0), new GPSTime(2000, 100.0)));
        }

        [Fact]
        public void Gnss_AntennasWithCalibrationsInOtherOrderHashAlike()
        {
            // The same two calibrations are added in opposite order. The comparer must still find
            // the antennas equal and hash them alike.
            var a = new GNSSAntenna { IGSName = "ANT1" };
            a.Calibrations.Add(new GNSSAntennaCalibration { Agency = "A" });
            a.Calibrations.Add(new GNSSAntennaCalibration { Agency = "B" });
            var b = new GNSSAntenna { IGSName = "ANT1" };
            b.Calibrations.Add(new GNSSAntennaCalibration { Agency = "B" });
            b.Calibrations.Add(new GNSSAntennaCalibration { Agency = "A" });

            Assert.True(GNSSAntennaComparer.Instance.Equals(a, b));
            Assert.Equal(GNSSAntennaComparer.Instance.GetHashCode(a), GNSSAntennaComparer.Instance.GetHashCode(b));
        }

        [Fact]
        public void Imaging_InteriorOrientationsWithSameValuesAreEqualAndHashAlike()
        {
            var a = new InteriorOrientation { FocalLength = 0.035 };
            var b = new InteriorOrientation { FocalLength = 0.035 };

            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
        }
    }
}
