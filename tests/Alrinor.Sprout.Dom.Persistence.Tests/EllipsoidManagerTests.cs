/*
 * Stores ellipsoids through EllipsoidManager.ImportEllipsoid into a key-value catalog in a
 * temporary folder, then reopens the folder to read back what was flushed. The dictionary passed
 * in holds ellipsoids that are already known: an equal one is reused, and a different one with the
 * same name is renamed before it is stored. The manager's predefined files are switched off in the
 * constructor, so only the test's own ellipsoids take part. The Catalog helper here is also used
 * by other tests in this namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Dom.Persistence.Tests
{
    /// <summary>
    /// A catalog provider rooted at "/projects/p1" over a given entity manager factory. The root
    /// must match the RootNamespace the store factory was opened with. Equals compares by reference
    /// only.
    /// </summary>
    sealed class Catalog : CatalogOperationUnitProvider
    {
        public Catalog(IEntityManagerFactory factory)
            : base("/projects/p1")
        {
            this.EntityManagerFactory = factory;
        }

        public override bool Equals(ICatalogOperationUnitProvider other) => ReferenceEquals(this, other);
    }

    public sealed class EllipsoidManagerTests : IDisposable
    {
        /// <summary>
        /// A new GUID makes the store folder unique per test instance; Dispose removes it if it was
        /// created.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "ell-" + Guid.NewGuid().ToString("N"));

        public EllipsoidManagerTests()
        {
            // No predefined folders here: the manager starts with no predefined ellipsoids.
            ManagerConfiguration.IsDisabled = true;
        }

        public void Dispose()
        {
            if (Directory.Exists(this.store))
            {
                Directory.Delete(this.store, true);
            }
        }

        /// <summary>
        /// Each call opens a new factory over the same folder with only Ellipsoid registered. That
        /// way a second catalog in the same test sees what an earlier one flushed.
        /// </summary>
        Catalog Open() => new Catalog(new KeyValueFactory(
            StoreFactory.CreateEntityManagerFactory(this.store, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = "/projects/p1" }),
            new HashSet<Type> { typeof(Ellipsoid) }));

        /// <summary>
        /// Only SemiMajorAxis varies between calls. The name and the flattening of 1/299.1528128
        /// stay fixed, so name clashes are easy to produce.
        /// </summary>
        static Ellipsoid Bessel(double semiMajorAxis) => new Ellipsoid("Bessel") { SemiMajorAxis = semiMajorAxis, Flattening = 1 / 299.1528128 };

        /// <summary>
        /// The result is keyed by Name. ToDictionary would throw if two stored ellipsoids shared a
        /// name, so the rename rule is also checked here.
        /// </summary>
        static Dictionary<string, Ellipsoid> Stored(ICatalogOperationUnitProvider catalog)
        {
            using (var unit = catalog.BeginRead())
            {
                return unit.Get<Ellipsoid>().ToDictionary(e => e.Name);
            }
        }

        [Fact]
        public void AnImportedEllipsoidIsStoredAndReadBackFromTheCatalog()
        {
            using (var catalog = this.Open())
            using (var unit = catalog.BeginReadWrite())
            {
                var ellipsoid = Bessel(6377397.155);
                // With an empty dictionary of known ellipsoids, the import stores the ellipsoid
                // and returns true. Flush writes it before the catalog is disposed.
                Assert.True(EllipsoidManager.Instance.ImportEllipsoid(unit, ref ellipsoid, new Dictionary<string, Ellipsoid>()));
                unit.Flush();
            }

            using (var catalog = this.Open())
            {
                var stored = Stored(catalog);
                Assert.Equal(6377397.155, stored["Bessel"].SemiMajorAxis);
            }
        }

        [Fact]
        public void AnEqualEllipsoidIsReusedAndADifferentOneOfTheSameNameIsRenamed()
        {
            // The known ellipsoid exists only in the dictionary, not in the store.
            var existing = new Dictionary<string, Ellipsoid> { { "Bessel", Bessel(6377397.155) } };
            using (var catalog = this.Open())
            using (var unit = catalog.BeginReadWrite())
            {
                var same = Bessel(6377397.155);
                // An equal ellipsoid is not stored, so the call returns false. The ref argument is
                // replaced with the instance from the dictionary.
                Assert.False(EllipsoidManager.Instance.ImportEllipsoid(unit, ref same, existing));
                Assert.Same(existing["Bessel"], same);

                var other = Bessel(6377483.865);
                // The same name with another axis is stored under a new name with " (2)" appended,
                // and the call returns true.
                Assert.True(EllipsoidManager.Instance.ImportEllipsoid(unit, ref other, existing));
                Assert.Equal("Bessel (2)", other.Name);
                unit.Flush();
            }

            using (var catalog = this.Open())
            {
                // Only the renamed ellipsoid is in the store, because the matching one was reused
                // from the dictionary and never persisted.
                Assert.Equal(new[] { "Bessel (2)" }, Stored(catalog).Keys.ToArray());
            }
        }
    }
}
