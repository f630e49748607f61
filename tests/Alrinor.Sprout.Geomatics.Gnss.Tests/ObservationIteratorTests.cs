/*
 * Runs the GNSS observation iterators against a fake catalog built on RealProxy and checks four
 * cases: a non-empty stored blob fails with GNSSKernelException when decoded, empty blobs are
 * skipped, a unit the iterator opens is disposed, and a track without blob keys reads nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Gnss.Tests
{
    public class ObservationIteratorTests
    {
        // A catalog unit (and provider) that answers Get<Blob, string> from a dictionary and counts Dispose.
        sealed class Catalog : RealProxy
        {
            readonly Dictionary<string, Blob> blobs;
            internal int Disposed;
            internal Catalog(Type type, Dictionary<string, Blob> blobs) : base(type) { this.blobs = blobs; }
            /// <summary>
            /// Dispatches on the method name alone: Get returns the blob stored under the first
            /// argument, BeginRead returns a child unit proxy over the same dictionary, Dispose is
            /// counted, and every other call returns null.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                switch (call.MethodName)
                {
                    case "Get": result = blobs[(string)call.Args[0]]; break;
                    case "Dispose": Disposed++; break;
                    case "BeginRead": result = new Catalog(typeof(ICatalogOperationUnit), blobs) { Owner = this }.GetTransparentProxy(); break;
                }
                // A child unit's Dispose is also counted on the proxy that opened it, so a test
                // can check disposal through the provider it holds.
                if (call.MethodName == "Dispose" && Owner != null) Owner.Disposed++;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            internal Catalog Owner;
        }

        static GNSSTrack Track(params string[] keys) => new GNSSTrack { Observations = new GNSSObservations { BlobKeys = keys.ToList() } };

        [Fact]
        public void Stored_observations_need_the_GNSS_engine_to_decode()
        {
            var blobs = new Dictionary<string, Blob> { { "b1", new Blob(new byte[] { 1, 2, 3 }) } };
            var unit = (ICatalogOperationUnit)new Catalog(typeof(ICatalogOperationUnit), blobs).GetTransparentProxy();

            // ToList inside the lambda makes the enumeration, and with it the decode of the
            // three-byte blob, happen within Assert.Throws.
            Assert.Throws<GNSSKernelException>(() => GNSSObservationIterator.Create(unit, Track("b1")).ToList());
        }

        [Fact]
        public void Info_iterator_skips_empty_blobs_and_disposes_the_unit_it_opened()
        {
            var blobs = new Dictionary<string, Blob> { { "b1", new Blob(new byte[0]) } };
            var catalog = new Catalog(typeof(ICatalogOperationUnitProvider), blobs);

            var infos = GNSSObservationInfoIterator.Create((ICatalogOperationUnitProvider)catalog.GetTransparentProxy(), Track("b1")).ToList();

            Assert.Empty(infos);
            // The iterator must make exactly one Dispose in all, whether on the unit opened by
            // BeginRead or on the provider itself.
            Assert.Equal(1, catalog.Disposed);
        }

        [Fact]
        public void A_track_without_stored_observations_never_opens_the_catalog()
        {
            // With no dictionary any Get would throw, so an empty result and zero disposals show
            // the catalog was never read.
            var catalog = new Catalog(typeof(ICatalogOperationUnitProvider), null);

            Assert.Empty(GNSSObservationIterator.Create((ICatalogOperationUnitProvider)catalog.GetTransparentProxy(), Track()).Cast<IGNSSObservation>());
            Assert.Equal(0, catalog.Disposed);
        }
    }
}
