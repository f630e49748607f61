/*
 * A fence type that adds only its serialization name to CwFence. All construction, from a camera
 * with a centre and radius and optional vertices, is forwarded to the CwFence constructors.
 */
using System.Collections.Generic;

using LSG = SelviZa;
using LA = SelviZa.LinearAlgebra;
using CLD = SelviZa.CloudWorx;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwCircularFence))]
    public class CwCircularFence : CwFence
    {
        public const string TheName = "CwCircularFence";

        #region CreationDestruction

        public CwCircularFence()
        {
        }

        public CwCircularFence(LSG.CloudWorx.Interface.ICwCamera camera,
                                ICollection<LA.Point3D> vertices,
                                LA.Point3D center,
                                double radius)
             : base(camera, vertices, center, radius)
        {
        }

        public CwCircularFence(LSG.CloudWorx.Interface.ICwCamera camera,
                                LA.Point3D center,
                                double radius)
             : base(camera, center, radius)
        {
        }

        #endregion // CreationDestruction

        #region ICwDbSerializable

        /// <summary>
        /// The name under which this fence type is stored, distinct from the base fence.
        /// </summary>
        public override string DbName
        {
            get
            {
                return TheName;
            }
        }

        #endregion
    }
}
