/*
 * Checks the metadata declared for the test Station: updates run checked constraints and refuse
 * bad values, enforced constraints rewrite values, validation reports constraint messages,
 * metadata resolves from the nearest declaration, entity dictionaries key by Id, and read-only
 * entities give writable clones.
 */
namespace Alrinor.Sprout.Model.Tests
{
    using System;
    using Alrinor.Sprout.Model.Measures;
    using Xunit;

    public class EntityMetadataTests
    {
        [Fact]
        public void ConstrainedPropertyRefusesOutOfRangeValue()
        {
            var station = new Station { Height = 2.0, Name = "S1" };
            var height = station.Metadata.Properties["Height"];

            Assert.IsType<Distance>(height.Measure);
            // -1 fails the positive constraint, and the throw comes before anything is stored, so
            // Height keeps 2.0.
            Assert.Throws<ArgumentException>(() => height.Update(station, -1.0));
            Assert.Equal(2.0, station.Height);

            // A string value is accepted and converted to double by the update.
            height.Update(station, "3.5");
            Assert.Equal(3.5, station.Height);
        }

        [Fact]
        public void EnforcedConstraintWrapsValueIntoRange()
        {
            var station = new Station { Name = "S1" };

            // The wrap constraint maps 7.0 into 0..2π: 7.0 − 6.2832 ≈ 0.7168.
            station.Metadata.Properties["Bearing"].Update(station, 7.0);

            Assert.Equal(7.0 - (2 * Math.PI), station.Bearing, 12);
        }

        [Fact]
        public void ValidityFollowsCheckedConstraints()
        {
            var station = new Station { Height = 1.0, Name = "S1" };
            Assert.True(station.IsValid);
            Assert.Null(station.Metadata.ValidateProperty(station, "Height"));

            // Setting the property directly skips the constraints, so the invalid value is stored
            // and only validation reports it.
            station.Height = -1.0;
            Assert.False(station.IsValid);
            Assert.Equal("Value must be positive.", station.Metadata.ValidateProperty(station, "Height"));

            station.Height = 1.0;
            station.Name = null;
            Assert.False(station.IsValid);
        }

        [Fact]
        public void NearestMetadataDeclarationWins()
        {
            // Beacon declares nothing itself; the attribute on IBeacon wins over the
            // EntityMetadata named further up on Entity.
            Assert.IsType<StationMetadata>(new Beacon().Metadata);
            Assert.IsType<EntityMetadata>(TypeMetadataProvider.Instance.GetMetadataForType(typeof(IEntity)));
            Assert.Null(TypeMetadataProvider.Instance.GetMetadataForType(typeof(string)));
        }

        [Fact]
        public void EntityDictionaryKeysEntitiesById()
        {
            // Keys match by Id, so a separate Station with the same Id counts as present and
            // cannot be added a second time.
            var dictionary = new EntityDictionary<IStation, string> { { new Station("a"), "first" } };

            Assert.True(dictionary.ContainsKey(new Station("a")));
            Assert.False(dictionary.ContainsKey(new Station("b")));
            Assert.Throws<ArgumentException>(() => dictionary.Add(new Station("a"), "again"));
        }

        [Fact]
        public void WritableCloneOfReadOnlyEntityKeepsValues()
        {
            var station = new Station("a") { Height = 4.0, Name = "S1" };
            station.MakeReadOnly();
            Assert.Throws<NotSupportedException>(() => station.Height = 5.0);

            // The clone is a new, writable object with Id and Height copied; changing it leaves
            // the read-only original at 4.0.
            var clone = (Station)((IDomainObject)station).CreateWritableClone();

            Assert.NotSame(station, clone);
            Assert.False(clone.IsReadOnly);
            Assert.Equal("a", clone.Id);
            Assert.Equal(4.0, clone.Height);
            clone.Height = 5.0;
            Assert.Equal(4.0, station.Height);
        }
    }
}
