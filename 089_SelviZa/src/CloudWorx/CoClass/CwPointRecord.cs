/*
 * Exposes a Cyclone pick record to COM. The Has* flags are inferred from the values themselves
 * rather than read from stored flags, except HasPoint.
 */
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointRecord
    /// <summary>
    /// The explicit class for the C# point query results
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointRecord))]
    public class CwPointRecord : ICwPointRecord
    {
        private readonly CmPickRecord _PickRecord;
        internal CwPointRecord(CmPickRecord rec)
        {
            _PickRecord = rec;
        }

        #region ICwPoint Members
        public bool HasPoint => _PickRecord.HasPick;

        /// <summary>
        /// An intensity of zero or less is reported as absent.
        /// </summary>
        public bool HasIntensity => _PickRecord.Intensity > 0;

        /// <summary>
        /// Pure black is reported as no color, and alpha is not considered.
        /// </summary>
        public bool HasColor => _PickRecord.Color.r != 0 || _PickRecord.Color.g != 0 || _PickRecord.Color.b != 0;

        /// <summary>
        /// A zero-length normal means no normal was picked.
        /// </summary>
        public bool HasNormal => !_PickRecord.Normal.IsZeroLength;

        public CwDouble3D Point => CwConvert.TOCW(_PickRecord.PickPoint);

        /// <summary>
        /// The intensity is narrowed to float for the interface.
        /// </summary>
        public float Intensity => (float)_PickRecord.Intensity;

        public CwRGBA Color => new CwRGBA(_PickRecord.Color.r, _PickRecord.Color.g, _PickRecord.Color.b, _PickRecord.Color.a);

        public CwDouble3D Normal => new CwDouble3D(_PickRecord.Normal.X, _PickRecord.Normal.Y, _PickRecord.Normal.Z);

        public int BlockId => _PickRecord.BlockId;

        #endregion
    }
    #endregion
}
