/*
 * Fits an oriented box around a set of points. It converts them to engine points, lets
 * CmPointCluster compute the box frame and lengths, and wraps the result as a rectangular box.
 */
using System.Collections.Generic;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    public partial class CwShapeFactoryEx
    {
        /// <summary>
        /// The box around the points along their principal axes.
        /// </summary>
        public ICwRectangularBox Minimize(CwDouble3D[] points)
        {
            var cmPoints = new List<Point3D>(points.Length);
            foreach (CwDouble3D point in points)
                cmPoints.Add(CwConvert.ToPoint3D(point));
            var box = new CmPointCluster(cmPoints);
            ITransform frame = box.GetBoxFrame();
            // The frame's translation and quaternion position and orient the box, and the lengths
            // size it.
            return new CwRectangularBox((Point3D)frame.Translation, frame.Quaternion, box.GetBoxLengths());
        }
    }
}
