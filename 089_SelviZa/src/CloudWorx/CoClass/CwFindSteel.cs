/*
 * Grows a standard steel section extrusion from seed points in a Cyclone project, for a section
 * type set beforehand through the write-only SectionType property.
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
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwFindSteel))]
  public class CwFindSteel : CwFindFromSeed, ICwFindSteel
  {
    /// <summary>
    /// Passed to FindSteel unchanged; it stays null if SectionType is never set.
    /// </summary>
    private String _SectionType;

    public CwFindSteel(CwProject owner)
      : base(owner)
    {
    }

    public String SectionType
    {
      set
      {
        _SectionType = value;
      }
    }

    /// <summary>
    /// Non-Cyclone projects throw NotImplementedException. A failed search returns an empty
    /// CwFitResult, and a found extrusion is reported with MaxRMSError as its quality value.
    /// </summary>
    public override object ExecuteTool(ICwProgressUpdaterSink progressCb)
    {
      if (Owner.IsCyclone)
      {
        var tool = new CmFittingTools(Owner.CycloneProject);
        CmStdShapeExtrusion extrusion;
        if (tool.FindSteel(null, this.SeedPoints, _SectionType,
            this.MaxRMSError, out extrusion))
        {
          var cw = new CwStdShapeExtrusion(extrusion);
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
