/*
 * Fits a standard steel section extrusion to the points gathered by the base class GetPoints, for
 * a section type set beforehand, and reports the measured fit error with the result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;


namespace SelviZa.CloudWorx.CoClass
{
  using Interface = SelviZa.CloudWorx.Interface;

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwFitSteel))]
  public class CwFitSteel : CwFitFromPoints, ICwFitSteel
  {
    private String _SectionType;

    public CwFitSteel(CwProject owner)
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


    public override object ExecuteTool(ICwProgressUpdaterSink progressCb)
    {
      if (Owner.IsCyclone)
      {
        // 4000 is only the initial capacity; the list grows to hold whatever GetPoints adds.
        List<Point3D> points = new List<Point3D>(4000);
        GetPoints(points);

        var tool = new CmFittingTools(Owner.CycloneProject);

        CmStdShapeExtrusion result;
        double fitError = 0;
        // Unlike the seed-based find tools, the quality reported here is the fit error that
        // FitSteel returns plus the number of input points, not the MaxRMSError limit.
        if (tool.FitSteel(points, _SectionType, out result, out fitError))
        {
          var cmSteel = new CwStdShapeExtrusion(result);
          var fitQuality = new CwFitQuality(true, fitError, points.Count);

          return new CwFitResult(cmSteel, fitQuality);
        }
        else
          return new CwFitResult();
      }
      else
        throw new NotImplementedException();
    }
  }
}
