/*
 * Offers one-call fitting helpers over a project. Every method except ConnectCylinders creates the
 * matching fit or find tool, sets its points or seeds, error limit and any extra option, runs
 * Execute, and returns the first geometry of the result cast to the expected interface. It returns
 * null when the result is null or empty. FitPlane and GrowPlane reduce the patch they get to an
 * unbounded plane. ConnectCylinders calls CmFittingTools directly and supports only Cyclone
 * projects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.CoClass
{
    using Interface = SelviZa.CloudWorx.Interface;

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwFittingTools))]
    public class CwFittingTools : ICwFittingTools
    {
        private readonly CwProject _Owner;

        public CwFittingTools(ICwProject project)
        {
            // The cast needs the CwProject implementation; any other ICwProject throws
            // InvalidCastException here.
            _Owner = (CwProject)project;
        }

        public ICwPlane FitPlane(ICwPointEnumerable points, double rmsError)
        {
            ICwFitFromPoints tool = new CwFitPlane(_Owner);

            tool.SetPoints(points);
            tool.MaxRMSError = rmsError;
            ICwFitResult result = tool.Execute();
            // A null result and a result with zero geometries both mean no fit, and the method
            // returns null instead of throwing.
            if (result == null || result.GeometryCount == 0) return null;

            CwPlanarPatch patch = (CwPlanarPatch)result.GetGeometryAt(0);

            // The plane normal is the patch frame's local Z axis rotated into world space, and the
            // frame origin is the point on the plane; the patch outline is dropped.
            return new CwPlane(patch.FrameRotation * Vector3D.ZAxis, patch.FrameOrigin);
        }

        public ICwCylinder FitCylinder(ICwPointEnumerable points, double rmsError)
        {
            ICwFitFromPoints tool = new CwFitCylinder(_Owner);

            tool.SetPoints(points);
            tool.MaxRMSError = rmsError;
            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            // The cast throws InvalidCastException if the tool returns some other geometry type
            // first.
            return (ICwCylinder)result.GetGeometryAt(0);
        }

        public ICwPlanarPatch FitPatch(ICwPointEnumerable points, PatchResultShape resultType, double rmsError)
        {
            ICwFitPatch tool = new CwFitPatch(_Owner);

            tool.SetPoints(points);
            tool.MaxRMSError = rmsError;
            tool.ResultShape = resultType;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwPlanarPatch)result.GetGeometryAt(0);
        }

        public ICwPlane GrowPlane(Interface.CwDouble3D[] seeds, double rmsError)
        {
            // Uses the patch finder without setting ResultShape, because only the patch frame is
            // kept for the plane.
            ICwFindFromSeed tool = new CwFindPatch(_Owner);

            tool.SetSeedPoints(seeds);
            tool.MaxRMSError = rmsError;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            CwPlanarPatch patch = (CwPlanarPatch)result.GetGeometryAt(0);

            return new CwPlane(patch.FrameRotation * Vector3D.ZAxis, patch.FrameOrigin);
        }

        public ICwCylinder GrowCylinder(Interface.CwDouble3D[] seeds, double rmsError)
        {
            ICwFindFromSeed tool = new CwFindCylinder(_Owner);
            tool.SetSeedPoints(seeds);
            tool.MaxRMSError = rmsError;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwCylinder)result.GetGeometryAt(0);
        }

        public ICwPlanarPatch GrowPatch(Interface.CwDouble3D[] seeds, PatchResultShape resultType, double rmsError)
        {
            // Unlike GrowPlane, this method lets the caller choose the patch ResultShape.
            ICwFindPatch tool = new CwFindPatch(_Owner);
            tool.SetSeedPoints(seeds);
            tool.MaxRMSError = rmsError;
            tool.ResultShape = resultType;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwPlanarPatch)result.GetGeometryAt(0);
        }

        public ICwFlange GrowFlange(Interface.CwDouble3D[] seeds, Interface.CwDouble3D axisReference, double rmsError)
        {
            ICwFindFlange tool = new CwFindFlange(_Owner);
            tool.SetSeedPoints(seeds);
            tool.MaxRMSError = rmsError;
            tool.ReferenceAxis = axisReference;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwFlange)result.GetGeometryAt(0);
        }

        public bool ConnectCylinders(Interface.CwDouble3D[] endPoints, double[] radii, out Interface.CwDouble3D[] points, out double radius)
        {
            if (_Owner.IsCyclone)
            {
                double totalLen = 0.0;
                double totalWeight = 0.0;
                // endPoints holds two entries per cylinder, and both arrays cap the count. With 5
                // endpoints and 3 radii there are 2 cylinders, and the fifth point and third
                // radius are ignored.
                int cylCount = Math.Min(endPoints.Length / 2, radii.Length);
                List<Point3D> p1List = new List<Point3D>();
                List<double> rList = new List<double>();

                for (int iCyl = 0, iEnd = 0; iCyl < cylCount; ++iCyl)
                {
                    Point3D p1 = CwConvert.ToPoint3D(endPoints[iEnd++]);
                    Point3D p2 = CwConvert.ToPoint3D(endPoints[iEnd++]);
                    double r = radii[iCyl];
                    var v = p1 - p2;
                    double len = v.Length;

                    totalLen += len;
                    // The weight is length times radius, so the output radius is a length-weighted
                    // mean. Lengths 2 and 6 with radii 0.1 and 0.3 give (0.2 + 1.8) / 8 = 0.25.
                    totalWeight += len * r;
                    p1List.Add(p1);
                    p1List.Add(p2);
                    rList.Add(r);
                }

                // Guards the division below. With no cylinders, or only zero-length ones, the
                // method returns false without calling the tool.
                if (totalLen > 0)
                {
                    var tool = new CmFittingTools(_Owner.CycloneProject);
                    IList<Point3D> pointsOut;
                    IList<double> radiiOut;

                    // The tool's own noise estimate is passed as the tolerance.
                    if (tool.ConnectCylinders(p1List, rList, tool.NoiseOneSigma,
                        null, out pointsOut, out radiiOut))
                    {
                        points = new Interface.CwDouble3D[pointsOut.Count];
                        for (int iPoint = 0; iPoint < pointsOut.Count; ++iPoint)
                            points[iPoint] = CwConvert.TOCW(pointsOut[iPoint]);
                        // The returned radius comes from the input weighting above, not from the
                        // radii the tool returns.
                        radius = totalWeight / totalLen;
                        return true;
                    }
                }

                // Both out parameters must be assigned before returning; failure reports radius 0
                // and null points.
                radius = 0.0;
                points = null;
                return false;
            }
            else
                throw new NotImplementedException();
        }

        public ICwStdShapeExtrusion FitSteel(ICwPointEnumerable points, String sectionType, double rmsError)
        {
            ICwFitSteel tool = new CwFitSteel(_Owner);
            tool.SetPoints(points);
            tool.MaxRMSError = rmsError;
            // The section type is passed on as given; CwFitSteel forwards it to FitSteel.
            tool.SectionType = sectionType;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwStdShapeExtrusion)result.GetGeometryAt(0);
        }

        public ICwStdShapeExtrusion GrowSteel(Interface.CwDouble3D[] seeds, String sectionType, double rmsError)
        {
            ICwFindSteel tool = new CwFindSteel(_Owner);

            tool.SetSeedPoints(seeds);
            tool.MaxRMSError = rmsError;
            tool.SectionType = sectionType;

            ICwFitResult result = tool.Execute();
            if (result == null || result.GeometryCount == 0) return null;

            return (ICwStdShapeExtrusion)result.GetGeometryAt(0);
        }
    }
}
