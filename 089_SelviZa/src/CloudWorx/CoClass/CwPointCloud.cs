/*
 * Wraps a Cyclone point base as a COM point cloud. The name, point count, visibility and unified
 * flag are read once in the constructor, so later changes to the point base do not show here. Only
 * PointCloudRef reads the point base again on each call.
 */
using System;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointCloud
    /// <summary>
    /// The explicit class for a point cloud
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointCloud))]
    public class CwPointCloud : ICwPointCloud
    {
        private readonly string _Name;
        private readonly long _NumberOfPoints;
        private readonly bool _IsVisible;
        private readonly bool _IsUnified;
        private readonly CmPointBase _PointBase;

        public CwPointCloud(CmPointBase pointBase)
        {
            _PointBase = pointBase;

            _Name = pointBase.Name;
            _NumberOfPoints = pointBase.PointCount;
            _IsVisible = pointBase.IsVisible;
            // A Type of 1 marks a unified cloud, and any other value reports false.
            _IsUnified = (pointBase.Type == 1);
        }

        #region ICwPointCloud Members
        public string Name => _Name;

        public long NumberOfPoints => _NumberOfPoints;

        public bool IsVisible => _IsVisible;

        public bool IsUnified => _IsUnified;

        public bool IsCyclone => _PointBase != null;

        public CmDbRef PointCloudRef => _PointBase != null ? _PointBase.Ref : default(CmDbRef);
        #endregion
    }
    #endregion
}
