/*
 * Exposes the two end-cap settings of a cappable surface through COM by forwarding them to the
 * CmCappableSurface geometry held in the base surface. The cap values pass between the interface's
 * RoundCapType and the geometry's CapType by a numeric enum cast, so matching members of the two
 * enums must share the same values.
 */
using LSG = SelviZa;
using LA = SelviZa.LinearAlgebra;

using CM = SelviZa.CycloneModel.Core;
using CMG = SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwCappable))]
    public abstract class CwCappable : CwSurface, SelviZa.CloudWorx.Interface.ICwCappable
    {
        #region ICwCappable Members

        /// <summary>
        /// Casts the base class's _Geometry on each access; the cast throws if the stored geometry
        /// is not a CmCappableSurface.
        /// </summary>
        LSG.CycloneModel.Geometry.CmCappableSurface Geometry
        {
            get
            {
                return (LSG.CycloneModel.Geometry.CmCappableSurface)_Geometry;
            }
        }

        public LSG.CloudWorx.Interface.RoundCapType Cap0
        {
            get
            {
                return (LSG.CloudWorx.Interface.RoundCapType)Geometry.Cap0;
            }
            set
            {
                Geometry.Cap0 = (LSG.CycloneModel.Geometry.CmCappableSurface.CapType)value;
            }
        }

        public LSG.CloudWorx.Interface.RoundCapType Cap1
        {
            get
            {
                return (LSG.CloudWorx.Interface.RoundCapType)Geometry.Cap1;
            }
            set
            {
                Geometry.Cap1 = (LSG.CycloneModel.Geometry.CmCappableSurface.CapType)value;
            }
        }

        #endregion
    }
}
