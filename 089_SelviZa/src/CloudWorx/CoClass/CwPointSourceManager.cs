/*
 * Keeps the ordered list of point sources for a project, where entry 0 is the master view and the
 * rest are extension views. ImportCyclone fills the list in that order from a Cyclone project, and
 * ApplyCyclone pushes it back the same way. OpenPointSource and DeleteAt change the list, call the
 * owner's ApplyCyclone, and set ContentsChanged. The list is persisted as a count followed by each
 * source as a nested CwDbObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPointSourceManager
    /// <summary>
    /// The class for a point cloud data source manager
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointSourceManager))]
    public class CwPointSourceManager : CwDbObject, ICwPointSourceManager
    {
        /// <summary>
        /// The owning project, which is told to reapply and is marked changed after edits.
        /// </summary>
        private readonly CwProject _Owner;
        public CwProject Owner => _Owner;


        private readonly List<ICwPointSource> _PointSources;

        public const string TheName = "CwPointSourceManager";

        public CwPointSourceManager(CwProject cwProject)
        {
            _Owner = cwProject;
            _PointSources = new List<ICwPointSource>();
        }

        #region CwDbObject overrides

        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new UTF8Encoding(false, true), true))
            {
                // Loaded sources are appended to whatever the list already holds; the list is not
                // cleared first.
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    // Each source is read as a nested object from the same stream. The reader was
                    // opened with leaveOpen true, so the stream stays open for this.
                    CwPointSource source = (CwPointSource)CwDbObject.FromStream(stream);
                    _PointSources.Add(source);
                }
            }
        }

        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new UTF8Encoding(false, true), true))
            {
                writer.Write(_PointSources.Count);
                for (int i = 0; i < _PointSources.Count; ++i)
                {
                    // The cast needs every entry to be a CwPointSource, which is the only type the
                    // shown code adds.
                    CwPointSource source = (CwPointSource)_PointSources[i];
                    ToStream(stream, source);
                }
            }
        }

        #endregion

        #region ICwPointSourceManager Members

        public int Count => _PointSources.Count;

        public ICwPointSource this[int index] => _PointSources[index];

        /// <summary>
        /// RemoveAt throws on a bad index before the project is touched. Since ApplyCyclone treats
        /// entry 0 as master, deleting index 0 makes the next source the master.
        /// </summary>
        public void DeleteAt(int index)
        {
            _PointSources.RemoveAt(index);
            Owner.ApplyCyclone();
            Owner.ContentsChanged = true;
        }
        public int OpenPointSource(string connectionString, CwRigidTxf txf, double scale)
        {
            // A string that does not resolve to a database ref skips everything below and ends in
            // the exception at the bottom.
            CmDbRef pid = CyCom.DbRefFromConnectionString(connectionString);
            if (!pid.IsNull)
            {
                int index = -1;
                for (int i = 0; i < _PointSources.Count; ++i)
                {
                    // Matching ignores case. A duplicate returns its existing index, keeps that
                    // entry's old transform and scale, and does not notify the owner.
                    if (string.Compare(connectionString, _PointSources[i].ConnectionString, true) == 0)
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                {
                    CwLog.WriteLine("OpenPointSource: duplicate connection string exists.");
                    return index;
                }

                _PointSources.Add(new CwPointSource(connectionString, txf, scale));
                Owner.ApplyCyclone();
                Owner.ContentsChanged = true;
                // A new source always goes last, so its index is Count - 1.
                return _PointSources.Count - 1;
            }
            string msg = @"invalid connection string(" + connectionString + ")" + "passed into OpenPointSource";
            throw new Exception(msg);
        }
        /// <summary>
        /// add the point sources of a Cyclone project to this manager
        /// </summary>
        /// <param name="project">the Cyclone project to import from</param>
        internal void ImportCyclone(CmProject project)
        {
            // The model-space view becomes entry 0, the master, and the project's scale is reused
            // for every extension view after it.
            string connectionString = CyCom.DbRefToConnectionString(project.ModelSpaceViewRef);
            CwRigidTxf M_txf = CwConvert.ToCwRidigTxf(project.Txf);
            double M_scale = project.Scale;
            _PointSources.Add(new CwPointSource(connectionString, M_txf, M_scale));
            for (int i = 0; i < project.ExtViewRefs.Count; ++i)
            {
                CmExtViewRef extView = project.ExtViewRefs.At(i);
                connectionString = CyCom.DbRefToConnectionString(extView.ViewRef);
                CwRigidTxf txf = CwConvert.ToCwRidigTxf(extView.Txf);
                _PointSources.Add(new CwPointSource(connectionString, txf, M_scale));
            }
            Owner.ContentsChanged = true;
        }
        internal void ApplyCyclone(CmProject project)
        {
            for (int i = 0; i < _PointSources.Count; ++i)
            {
                CwPointSource item = (CwPointSource)_PointSources[i];
                CmDbRef pid = CyCom.DbRefFromConnectionString(item.ConnectionString);
                CmRigidTxf txf = CwConvert.FromCwRigidTxf(item.Txf);
                if (!pid.IsNull)
                {
                    // Entry 0 opens the master view and clears the extension list before the later
                    // entries insert theirs. Entries whose ref is null are skipped.
                    if (i == 0)
                    {
                        project.OpenMasterView(pid, txf, item.Scale);
                        project.ExtViewRefs.Clear();
                    }
                    else
                    {
                        // Extension views get their own transform and the constant 1, but not the
                        // source's scale.
                        project.ExtViewRefs.Insert(new CmExtViewRef(pid, 1, txf));
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
