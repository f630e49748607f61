using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// CwUnifiedPointCloudEnumerator implements ICwUnifiedPointCloudEnumerator interface which is used in CwProject. 
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwUnifiedPointCloudEnumerator))]
	public class CwUnifiedPointCloudEnumerator : ICwUnifiedPointCloudEnumerator
	{
		/// <summary>
		/// Constructor for unified point cloud enumerator
		/// </summary>
		/// <param name="owner"></param>

		public CwUnifiedPointCloudEnumerator(CwProject owner)
		{
			_Owner = owner;
            // A project that is not Cyclone leaves this null. Current then returns null and
            // MoveNext returns false.
            _CycloneProject = _Owner.IsCyclone ? _Owner.CycloneProject : null;
            if(_CycloneProject==null)
                return;

			// The point cloud count is read once. Clouds added later are not enumerated by this
			// instance.
			_PointBaseCount = _CycloneProject.ScanWorlds.GetPointBaseCount((int)CmPointBase.EGeometryType.PointCloud);
		    Reset();
		}
        #region ICwUnifiedPointCloudEnumerator Members

        /// <summary>
        /// Returns the element in the collection at the current iterator position
        /// </summary>

        public ICwPointCloud Current
		{
			get
            {
                if (_CycloneProject == null)
                    return null;
                return _CurrentPointCloud;
            }
		}

		/// <summary>
		/// Move iterator's position forword.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
            if (_CycloneProject == null)
                return false;

			_Current++;
			if (_Current >= _PointBaseCount)
				return false;

			var base1 = _CycloneProject.ScanWorlds.GetPointBasePtr(_Current);
			// A new wrapper is built on each step. Current returns it until the next MoveNext.
			_CurrentPointCloud = new CwPointCloud(base1);
			
			return true;
		}

		/// <summary>
		/// Reset the iterator's position
		/// </summary>
		public void Reset()
		{
			_Current = -1;
		}


		#endregion
      

        private readonly CwProject _Owner;        
        private readonly CmProject _CycloneProject;
        private readonly int _PointBaseCount;
		private int _Current;
		private CwPointCloud _CurrentPointCloud;
	}
}
