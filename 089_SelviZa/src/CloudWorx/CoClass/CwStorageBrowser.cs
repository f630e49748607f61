/*
 * Gives browsing access to a Cyclone storage source. The constructor accepts only sources that
 * contain the marker "*Cyclone", initializes the Cyclone COM layer and creates a hierarchy model.
 * BrowseSource records which node types should be visible and enables their classes in that model
 * before returning an enumerable over nodes. GetNode and GetNodeFromConnectionString build single
 * nodes bound to this browser.
 */
using System;
using System.Collections.Generic;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using System.Collections.ObjectModel;
using SelviZa.CloudWorx.Cyclone.Com;
using EvraVan;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwStorageBrowser))]
    public class CwStorageBrowser : ICwStorageBrowser
    {
        readonly string _StorageSource;
        readonly CmHierModel _HierModel;

        /// <summary>
        /// Null until BrowseSource runs; each call replaces it with a new collection.
        /// </summary>
        private Collection<NodeType> _VisibleNodes;
        //get the visible nodes at init time. This list should not be modified.
        public ICollection<NodeType> VisibleNodes
        {
            get { return _VisibleNodes; }
        }

        public CmHierModel HierModel { get { return _HierModel; } }

        #region Constructors
        public CwStorageBrowser(string source)
        {
            _StorageSource = source;

            // A source without the "*Cyclone" marker throws ArgumentException before any COM
            // initialization happens.
            if (!_StorageSource.Contains("*Cyclone"))
                throw new ArgumentException();

            CmCycloneCom.Initialize();

            _HierModel = new CmHierModel();
        }
        #endregion

        public ICwNodeEnumerable BrowseSource(NodeType[] visibleNodes)
        {
            if (_StorageSource.Contains("*Cyclone"))
            {
                _VisibleNodes = new Collection<NodeType>();
                foreach (NodeType nt in visibleNodes)
                {
                    _VisibleNodes.Add(nt);
                    HierModel.SetClassVisible(CwNode.NodeTypeToClsid(nt));
                }

                return new CwNodeEnumerable(this, null);
            }
            else
                throw new ArgumentException();
        }

        public ICwNode GetNode(int[] dbRef)
        {
            // dbRef must hold at least five ints in the order low, high, class id, point class id,
            // database id; a shorter array throws IndexOutOfRangeException.
            S_CyDbRef s;
            s.mLow = dbRef[0];
            s.mHigh = dbRef[1];
            s.mClsId = dbRef[2];
            s.mPtClsId = dbRef[3];
            s.mDbId = dbRef[4];
            CmDbRef r = new CmDbRef(s);
            return new CwNode(this, r);
        }

        public ICwNode GetNodeFromConnectionString(string connectionString)
        {
            CmDbRef r = CyCom.DbRefFromConnectionString(connectionString);
            if (r.IsNull) return null;
            
            string site, project, cyclone, cyclops;
            CmGuid guid;
            // Only success matters here: the site, project and other outputs are discarded, and a
            // reference that cannot be resolved yields null.
            if (!CmOpContext.FromDbRef(r, out site, out project, out cyclone,
                out cyclops, out guid))
                return null;

            return new CwNode(this, r);
        }
    }
}
