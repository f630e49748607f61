/*
 * Grows a flange from seed points in a Cyclone project, using a reference axis set beforehand
 * through the write-only ReferenceAxis property.
 */
using System;
using System.Windows.Forms;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;


namespace SelviZa.CloudWorx.CoClass
{
  using Interface = SelviZa.CloudWorx.Interface;

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwFindFlange))]
  public class CwFindFlange : CwFindFromSeed, ICwFindFlange
  {
    private Interface.CwDouble3D _ReferenceAxis;

    public CwFindFlange(CwProject owner)
      : base(owner)
    {
    }

    public Interface.CwDouble3D ReferenceAxis
    {
      set
      {
        _ReferenceAxis = value;
      }
    }


    /// <summary>
    /// Only Cyclone projects are handled; others throw NotImplementedException. A found flange is
    /// wrapped with the MaxRMSError limit as its quality figure, and a failed search returns an
    /// empty CwFitResult.
    /// </summary>
    public override object ExecuteTool(ICwProgressUpdaterSink progressCb)
    {
      if (Owner.IsCyclone)
      {
        var tool = new CmFittingTools(Owner.CycloneProject);

        Vector3D ra = CwConvert.ToVector3D(_ReferenceAxis);
        CmFlange flange;
        if (tool.FindFlange(null, this.SeedPoints, ra,
            this.MaxRMSError, out flange))
        {
          var cw = new CwFlange(flange);
          return new CwFitResult(cw, this.MaxRMSError);
        }
        else
          return new CwFitResult();
      }
      else
        throw new NotImplementedException();
    }
  }
}
