/*
 * Facets a sphere as two hemispheric caps sharing its center, one facing -ZAxis and one facing
 * ZAxis, and appends both caps' tessellations to one set. The center is shifted by Offset here, so
 * each CwFacetCap gets a zero offset to avoid shifting twice.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.GeomFacet
{
  using LinearAlgebra;

  class CwFacetSphere
  {
    private readonly CmSphere Element;
    private readonly Vector3D Offset;

    private readonly CwTesselationSet _Tesselations;
    public CwTesselationSet Tesselations { get { return _Tesselations; } }

    public CwFacetSphere(CmSphere entity, Vector3D offset)
    {
      Element = entity;
      Offset = offset;
      _Tesselations = new CwTesselationSet();

			Point3D center = Element.Origin - Offset;

			CmCap cap = new CmCap(CmCappableSurface.CapType.Hemispheric, center, -Element.ZAxis, 
				Element.XAxis, Element.Radius);
			CwFacetCap mesh = new CwFacetCap(cap, Vector3D.ZeroVector);
	  
			Tesselations.Add(mesh.Tesselations);

			cap = new CmCap(CmCappableSurface.CapType.Hemispheric, center, Element.ZAxis, 
				Element.XAxis, Element.Radius);
			mesh = new CwFacetCap(cap, Vector3D.ZeroVector);
			Tesselations.Add(mesh.Tesselations);
    }
  }
}
