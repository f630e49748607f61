/*
 * Checks that database objects written with CwDbObject.ToStream come back from the stream with
 * their data, and that reading stops at the end of each object so a value written after it can
 * still be read.
 */
using System.IO;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class GeometryStorageTests
    {
        // Kept from when the database objects' own readers and writers closed the stream.
        private sealed class NonClosingStream : MemoryStream
        {
            /// <summary>
            /// Close only flushes, so the stream stays open and can be rewound after ToStream.
            /// </summary>
            public override void Close() { Flush(); }
        }

        [Fact]
        public void AGeometryWithItsAppearanceComesBackFromItsStream()
        {
            // All six coordinates differ, so swapped points or axes would fail the checks.
            var line = new CwLine3d(new Point3D(1, 2, 3), new Point3D(4, 5, 6));
            line.Appearance = new CwAppearance(new CwRGBA(10, 20, 30, 255), 0.25f);
            var stream = new NonClosingStream();

            CwDbObject.ToStream(stream, line);
            // Writing leaves the position at the end, so the stream is rewound before reading.
            stream.Position = 0;
            var read = (CwLine3d)CwDbObject.FromStream(stream);

            Assert.Equal(6.0, read.EndPoint.Z);
            Assert.Equal(2.0, read.StartPoint.Y);
            Assert.Equal(20, read.Appearance.DiffusionColor.G);
            Assert.Equal(0.25f, read.Appearance.Transparency);
        }

        [Fact]
        public void AManagerWithTwoPointSourcesComesBackFromAStreamThatGoesOn()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // The manager's data starts with the count of sources, written here by hand before the
            // two objects.
            writer.Write(2);
            CwDbObject.ToStream(stream, new CwPointSource("first", CwRigidTxf.Identity, 1.0));
            CwDbObject.ToStream(stream, new CwPointSource("second", CwRigidTxf.Identity, 2.0));
            // 42 marks the data after the manager; reading it back at the end shows ReadFromStream
            // took exactly the two sources.
            writer.Write(42);
            stream.Position = 0;

            var manager = new CwPointSourceManager(null);
            manager.ReadFromStream(stream);

            Assert.Equal(2, manager.Count);
            // The sources keep their written order, so the second one is at index 1.
            Assert.Equal("second", manager[1].ConnectionString);
            Assert.Equal(42, new BinaryReader(stream).ReadInt32());
        }

        [Fact]
        public void AFenceIsFollowedByMoreDataInTheSameStream()
        {
            var fence = new CwCircularFence(new CwCamera(), new Point3D(0, 0, -10), 2.0);
            var stream = new MemoryStream();

            CwDbObject.ToStream(stream, fence);
            new BinaryWriter(stream).Write(42);
            stream.Position = 0;
            var read = (CwCircularFence)CwDbObject.FromStream(stream);

            Assert.Equal(fence.Vertices.Count, read.Vertices.Count);
            // The 42 written after the fence must come next, so reading the fence stopped at its
            // end.
            Assert.Equal(42, new BinaryReader(stream).ReadInt32());
        }
    }
}
