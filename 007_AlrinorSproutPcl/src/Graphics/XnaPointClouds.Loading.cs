using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Graphics {
    public sealed partial class XnaPointClouds {
        public XnaPointClouds(XnaGeometryLayer geometryLayer, Func<ICatalogOperationUnitProvider> persistenceCatalogFactory, Action invalidate)
            : base(new Dictionary<PointCloud, XnaPointCloudBase>()) {
            if(geometryLayer == null) throw new ArgumentNullException("geometryLayer");
            if(persistenceCatalogFactory == null) throw new ArgumentNullException("persistenceCatalogFactory");
            this.geometryLayer = geometryLayer;
            this.persistenceCatalogFactory = persistenceCatalogFactory;
            this.invalidate = invalidate;
        }

        /// <summary>
        /// Dirty while any cloud still has to be loaded.
        /// </summary>
        public bool IsDirty {
            get {
                lock(SyncRoot)
                    return this.Any(item => item.Value.IsDirty);
            }
        }

        private void Freeze(ICatalogOperationUnitProvider catalog) {
            KeyValuePair<PointCloud, XnaPointCloudBase>[] drawables;
            lock(SyncRoot) {
                drawables = this.ToArray();
            }
            using(ICatalogOperationUnit pointCloudCatalogUnit = catalog.BeginRead()) {
                foreach(KeyValuePair<PointCloud, XnaPointCloudBase> drawable in drawables) {
                    drawable.Value.Freeze(pointCloudCatalogUnit);
                }
            }
        }

        private IEnumerable<IntersectionResult<StyledShape>> Intersect(Ray3 ray, Plane3[] clipPlanes, double? tolerance, bool onlyVisible, bool includeScanPoints) {
            List<IntersectionResult<StyledShape>> result = new List<IntersectionResult<StyledShape>>();
            lock(SyncRoot) {
                foreach(var item in this) {
                    if(!onlyVisible || item.Value.IsVisible) result.AddRange(item.Value.Intersect(ray, clipPlanes, tolerance, includeScanPoints));
                }
            }
            return result;
        }
    }
}
