/*
 * Holds the wrapped geometry shared by the concrete wrappers and forwards appearance, range-box
 * and distance queries to it. Along the way it converts between the COM-facing CwDouble3D values
 * and LinearAlgebra points. Its stream methods persist only the appearance, so subclasses such as
 * CwFlange override them to write their own geometry as well. The static Create maps a geometry
 * instance to the wrapper class that matches its runtime type.
 */
using SelviZa.CloudWorx.Interface;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Abstract base class for all concrete geometric objects
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof (ICwGeometricObj))]
    public abstract class CwGeometricObj : CwDbObject, ICwGeometricObj
    {
        #region Data

        /// <summary>
        /// The cyclone implementation
        /// </summary>
        protected CycloneModel.Geometry.CmGeometricObj _Geometry;

        /// <summary>
        /// The wrapped cyclone struct
        /// </summary>
        public CycloneModel.Geometry.CmGeometricObj CmGeometry
        {
            get
            {
                return _Geometry;
            }
        }
        #endregion

		public override void ReadFromStream(System.IO.Stream stream)
		{
            Appearance = (CwAppearance)FromStream(stream);
		}

		public override void WriteToStream(System.IO.Stream stream)
		{
            ToStream(stream, (CwAppearance)Appearance);
		}
        #region ICwGeometricObj Members

        public ICwAppearance Appearance
        {
            // Each get wraps the geometry's current appearance in a new CwAppearance object.
            get { return new CwAppearance(CmGeometry.Appearance); }
            // The value must be a CwAppearance, because a null or any other ICwAppearance
            // implementation throws here. The geometry then receives a new CmAppearance built from
            // it.
            set { CmGeometry.Appearance = new CycloneModel.Core.CmAppearance(((CwAppearance)value).Appearance); }
        }

        public CwDouble3D[] RangeBox
        {
            get
            {
                CycloneModel.Geometry.CmRectangularBox rangeBox;
                // Returns null when GetRangeBox reports failure. Otherwise it returns four of the
                // box corners, taken at indices 0, 1, 3 and 4 of Corners, in that order.
                if (_Geometry.GetRangeBox(out rangeBox))
                {
                    LinearAlgebra.Point3D[] corners = rangeBox.Corners;
                    CwDouble3D[] result = new CwDouble3D[4];
                    
                    result[0] = CwConvert.TOCW(corners[0]);
                    result[1] = CwConvert.TOCW(corners[1]);
                    result[2] = CwConvert.TOCW(corners[3]);
                    result[3] = CwConvert.TOCW(corners[4]);
                    return result;
                }
                return null;
            }
        }

        public bool GetSignedDistanceToSurface(CwDouble3D point, out double rDistance)
        {
            // Converts the point, then returns the geometry's own result and distance unchanged.
            LinearAlgebra.Point3D p = CwConvert.ToPoint3D(point);
        	return _Geometry.GetSignedDistanceToSurface(ref p, out rDistance);
        }

        public bool IsInterfering(double tolerance, CwDouble3D point, out double rDistance)
        {
            // Converts the point and passes the tolerance through, so the interference test and
            // distance come entirely from the wrapped geometry.
            LinearAlgebra.Point3D p = CwConvert.ToPoint3D(point);
            return _Geometry.IsInterfering(tolerance, p, out rDistance);
        }

		public static CwGeometricObj Create(CycloneModel.Geometry.CmGeometricObj element)
        {
            // Tests run in the listed order and the first match wins, so any listed type that
            // derives from another listed type must stay above it. A null element or an unlisted
            // type yields null, which callers must handle.
            if (element is CycloneModel.Geometry.CmArc3d)
                return new CwArc3d((CycloneModel.Geometry.CmArc3d)element);
            if (element is CycloneModel.Geometry.CmEllipticArc3d)
                return new CwEllipticArc3d((CycloneModel.Geometry.CmEllipticArc3d)element);
            if (element is CycloneModel.Geometry.CmLine3d)
                return new CwLine3d((CycloneModel.Geometry.CmLine3d)element);
            if (element is CycloneModel.Geometry.CmPlanarPolyline)
                return new CwPlanarPolyline((CycloneModel.Geometry.CmPlanarPolyline)element);
            if (element is CycloneModel.Geometry.CmPolyline3d)
                return new CwPolyline3d((CycloneModel.Geometry.CmPolyline3d)element);
            if (element is CycloneModel.Geometry.CmVertex)
                return new CwVertex((CycloneModel.Geometry.CmVertex)element);
            if (element is CycloneModel.Geometry.CmCone)
                return new CwCone((CycloneModel.Geometry.CmCone)element);
            if (element is CycloneModel.Geometry.CmCylinder)
                return new CwCylinder((CycloneModel.Geometry.CmCylinder)element);
            if (element is CycloneModel.Geometry.CmReducingElbow)
                return new CwReducingElbow((CycloneModel.Geometry.CmReducingElbow)element);
            if (element is CycloneModel.Geometry.CmElbow)
                return new CwElbow((CycloneModel.Geometry.CmElbow)element);
            if (element is CycloneModel.Geometry.CmFlange)
                return new CwFlange((CycloneModel.Geometry.CmFlange)element);
            if (element is CycloneModel.Geometry.CmReducer)
                return new CwReducer((CycloneModel.Geometry.CmReducer)element);
            if (element is CycloneModel.Geometry.CmTee)
                return new CwTee((CycloneModel.Geometry.CmTee)element);
            if (element is CycloneModel.Geometry.CmValve)
                return new CwValve((CycloneModel.Geometry.CmValve)element);
			if (element is CycloneModel.Geometry.CmPlanarPolylineExtrusion)
				return new CwPlanarPolylineExtrusion((CycloneModel.Geometry.CmPlanarPolylineExtrusion)element);
			if (element is CycloneModel.Geometry.CmPlanarPatch)
				return new CwPlanarPatch((CycloneModel.Geometry.CmPlanarPatch)element);
			if (element is CycloneModel.Geometry.CmRectangularBox)
				return new CwRectangularBox((CycloneModel.Geometry.CmRectangularBox)element);
			if (element is CycloneModel.Geometry.CmSphere)
				return new CwSphere((CycloneModel.Geometry.CmSphere)element);
			if (element is CycloneModel.Geometry.CmStdShapeExtrusion)
				return new CwStdShapeExtrusion((CycloneModel.Geometry.CmStdShapeExtrusion)element);
			if (element is CycloneModel.Geometry.CmTorus)
				return new CwTorus((CycloneModel.Geometry.CmTorus)element);
			if (element is CycloneModel.Geometry.CmTriangularMesh)
				return new CwTriangularMesh((CycloneModel.Geometry.CmTriangularMesh)element);
            return null;
        }

        #endregion
    }
}
