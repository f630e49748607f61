/*
 * Checks conversions between the linear algebra types and their COM and server forms, the empty
 * case of the variant list conversions, and the intersection of 2D and 3D boxes.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void PoseSurvivesTheTripThroughTheComAndServerForms()
        {
            var pose = new Transform(new Quaternion(new Vector3D(0, 0, 1), Math.PI / 2), new Vector3D(1, 2, 3), 1.0);
            var p = new Point3D(4, 5, 6);

            // The pose goes from Transform to CwRigidTxf, to the server form, back to CwRigidTxf
            // and then to Transform; each stage is judged by where it moves p, not field by field.
            CwRigidTxf com = CwConvert.TOCW(pose);
            var server = CwConvert.FromCwRigidTxf(com);
            Transform back = CwConvert.ToTransform(CwConvert.ToCwRidigTxf(server));

            Assert.True(server.ToTransform().ApplyTo(p).EqualsWithinAbsoluteTolerance(pose.ApplyTo(p), 1e-9));
            Assert.True(back.ApplyTo(p).EqualsWithinAbsoluteTolerance(pose.ApplyTo(p), 1e-9));
            // Points are compared without tolerance, so the conversion there and back must be
            // exact.
            Assert.True(CwConvert.ToPoint3D(CwConvert.TOCW(p)).Equals(p));
        }

        [Fact]
        public void EmptyReferenceAndPointListsComeBackEmptyFromTheComForm()
        {
            // An empty list turned into a variant and back must come out as an empty list.
            Assert.Empty(CyCom.VariantToDbRefList(CyCom.DbRefListToVariant(new List<CmDbRef>())));
            Assert.Empty(CyCom.VariantToPoint3DList(CyCom.Point3DListToVariant(new List<Point3D>())));
        }

        [Fact]
        public void OverlappingBoxesIntersectInTheirOverlap()
        {
            // The * operator intersects: along each axis [0,2] and [1,3] overlap in [1,2], so both
            // results run from 1 to 2.
            var box2 = new CwBox2D(new CwDouble2D(0, 0), new CwDouble2D(2, 2)) *
                new CwBox2D(new CwDouble2D(1, 1), new CwDouble2D(3, 3));
            var box3 = new CwBox3D(new CwDouble3D(0, 0, 0), new CwDouble3D(2, 2, 2)) *
                new CwBox3D(new CwDouble3D(1, 1, 1), new CwDouble3D(3, 3, 3));

            Assert.Equal(new CwDouble2D(1, 1), box2.Min);
            Assert.Equal(new CwDouble2D(2, 2), box2.Max);
            Assert.Equal(new CwDouble3D(1, 1, 1), box3.Min);
            Assert.Equal(new CwDouble3D(2, 2, 2), box3.Max);
        }
    }
}
