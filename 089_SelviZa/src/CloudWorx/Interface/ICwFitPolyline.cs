using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.CloudWorx.Interface
{
	/// <summary>
	/// Allows to determine a polyline that represents points and certain curve entities allowing
	/// to determine the polyline structure from the collection of points.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[GuidAttribute("7bb70421-7017-318f-e297-557e6b3b577a")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface ICwFitPolyline : ICwFitFromPoints
	{
		/// <summary>
		/// Clear the specified curves.
		/// </summary>
		void ClearCurves();

		/// <summary>
		/// Add new curve to represent the result of this point set.
		/// </summary>
		/// <param name="p_iCurve">The curve representing arcs and linesegments to describe the point set.</param>
		void AddCurve(ICwCurve3d p_iCurve);

		/// <summary>
		/// Supply constraints in target curve.
		/// </summary>
		/// <param name="p_curvePoints">Curve points definition (globally).</param>
		/// <param name="p_curvePointTypes">they should have corresponding values to the enum CWCurvePointType.</param>
		void SetCodedPolylines(CwDouble3D[] p_curvePoints, int[] p_curvePointTypes);
		
		/// <summary>
		/// Query curve points from the resulting polyline.
		/// </summary>
		/// <param name="p_curvePoints">Curve points definition (globally).</param>
		/// <param name="p_curvePointTypes">they should have corresponding values to the enum CWCurvePointType.</param>
		void GetCodedPolylines(out CwDouble3D[] p_curvePoints, out int[] p_curvePointTypes);

		/// <summary>
		/// Supply slice plane to perform cutting of the point set first.
		/// Make sure to supply a slice plane instead that additionally contains basis vectors.
		/// </summary>
		[Obsolete("Deprecated please use SetSlicePlane instead.")]
		void SetPlane(ICwPlane p_iSlicePlane, double p_thickness);

		/// <summary>
		/// Supply slice plane to perform cutting of the point set first.
		/// Additional structures are used for faster calculation.
		/// </summary>
		void SetSlicePlane(ICwPlaneWithBasis p_iSlicePlane);

		/// <summary>
		/// Specifies if the first curve is left fixed while the fitting proceeds.
		/// </summary>
		bool ShapeIsFixed
		{
			// ShapeIsFixed applies to the first curve added with AddCurve, so the order of
			// AddCurve calls matters.
			set;
		}

		/// <summary>
		/// Specifies accuracy of the specified curve probably defined by coded polylines.
		/// </summary>
		double CurveAccuracy
		{
			// CurveAccuracy applies to curves supplied through SetCodedPolylines or AddCurve. All
			// the tolerances here are write-only, with no defaults declared.
			set;
		}

		/// <summary>
		/// Specifies accuracy of the intersection of the different curve parts.
		/// </summary>
		double IntersectionTolerance
		{
			// IntersectionTolerance governs where consecutive curve parts meet, not how far points
			// may deviate from them.
			set;
		}

		/// <summary>
		/// Specifies perpendularity of the arcs coded in the polyline.
		/// </summary>
		double PerpendularityTolerance
		{
			// The spelling PerpendularityTolerance is part of the COM contract and is kept as
			// declared.
			set;
		}

		/// <summary>
		/// Specifies angular accuracy for the calculation of the polyline.
		/// </summary>
		double AngularGridSpacing
		{
			// AngularGridSpacing is an angular step. Its unit is not declared, unlike FieldOfView,
			// which is in radians.
			set;
		}

		/// <summary>
		/// Avoid overextending the result accurate in the current viewpoint.
		/// </summary>
		double SpatialGridSpacing
		{
			// SpatialGridSpacing is a distance spacing, paired with AngularGridSpacing for the
			// polyline search.
			set;
		}
	}
}
