/*
 * Keeps the shapes, temporary shapes and virtual overlay shapes shown for a document, and passes
 * drawing work to a graphics view model that is created on the first AddViewport call. The
 * constructor takes the event aggregator from the service provider, subscribes this instance to
 * it, and reads one boolean app setting for GNSS reference bounds. Setting Context moves the
 * selection-change handler from the previous selection manager to the new one. Temporary shapes
 * are stored per layer, so clearing them can hand the stored shapes back to the view model. Events
 * start as empty delegates, so raising them never needs a null check.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Represents a component that exposes a list of shapes that shall be displayed.
    /// </summary>
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        #region Private, Protected and Internal Fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly ISet<string> NonBoundingBoxExtendingLayerIds;
        private static readonly ISet<string> NonEntityVisibleLayerIds;
        private static readonly Type TypeOfRoad = typeof(Road);
        private static readonly Type TypeOfRoadElement = typeof(RoadElement);
        private static readonly Type TypeOfScan = typeof(Scan);
        private static readonly Type TypeOfScanGroup = typeof(ScanGroup);
        private static readonly Type TypeOfSurface = typeof(Surface);
        private readonly ConcurrentDictionary<string, StringIdSet> dataSourceReferenceLayers = new ConcurrentDictionary<string, StringIdSet>();
        private readonly ShapeEntityMap entityShapeMap = new ShapeEntityMap();
        private readonly IEventAggregator eventAggregator;
        private readonly StringIdSet hiddenEntities = new StringIdSet();
        private readonly object highlightLock = new object();
        private readonly bool includeGNSSReferencesForBounds;

        private readonly object loadOrUpdateTaskLock = new object();

        private readonly StringIdSet nonBoundingBoxExtending = new StringIdSet();
        private readonly ConcurrentDictionary<string, StringIdSet> scanGroups = new ConcurrentDictionary<string, StringIdSet>();
        /// <summary>
        /// Layer keys are compared with EntityIdComparer rather than reference equality; this is a
        /// plain Dictionary with no lock in the code shown here.
        /// </summary>
        private readonly Dictionary<ILayer, IList<LayeredStyledShape>> temporaryShapes = new Dictionary<ILayer, IList<LayeredStyledShape>>(EntityIdComparer<ILayer>.Instance);
        private ShapeManagerContext context;
        private bool disposed;

        /// <summary>
        /// Stays null until the first AddViewport call, so DrawTransformation needs a viewport to
        /// have been added first.
        /// </summary>
        private GraphicsViewModel graphicsViewModel;

        private CancellationTokenSource loadOrUpdateCancellationTokenSource;
        private Task loadOrUpdateTask;
        private bool modelLoaded;
        private ISelectionManager selectionManger;
        private AxisAlignedBox boundingBox;
        private Func<IEnumerable<IEntity>> initialEntitySet;
        private Lazy<StyledShapeFactory> styledShapeFactory;
        private AxisAlignedBox viewBoundingBox;
        private readonly OverlayGroup virtualOverlayGroup = new OverlayGroup();

        #endregion Private, Protected and Internal Fields

        #region Constructors

        public ShapeManager()
        {
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            // Subscribing registers this instance with the aggregator as a message handler.
            eventAggregator.Subscribe(this);

            string setting = ConfigurationManager.AppSettings["<unreadable-setting-key>"];
            // If the setting is missing or empty, includeGNSSReferencesForBounds keeps its default
            // of false.
            if (!string.IsNullOrEmpty(setting))
            {
                // TryParse writes false when the text is not "true" or "false" (case-insensitive),
                // so a malformed value also ends up as false.
                bool.TryParse(setting, out includeGNSSReferencesForBounds);
            }
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// Each event starts with an empty delegate, which is why ClearVirtualOverlayShape can
        /// raise VirtualShapesModified directly.
        /// </summary>
        public event EventHandler<PointCloudLoadedEventArgs> PointCloudLoaded = delegate { };

        public event EventHandler<ShapesClearedEventArgs> ShapesCleared = delegate { };

        public event EventHandler<ShapesHighlightedEventArgs> ShapesHighlighted = delegate { };

        public event EventHandler<ShapesLoadedEventArgs> ShapesLoaded = delegate { };

        public event EventHandler<ShapesRefreshedEventArgs> ShapesRefreshed = delegate { };

        public event EventHandler VirtualShapesModified = delegate { };

        #endregion Public Events

        #region Public Properties

        public AxisAlignedBox BoundingBox
        {
            get { return boundingBox; }
            private set { boundingBox = value; }
        }

        public ShapeManagerContext Context
        {
            get { return context; }
            set
            {
                // Assigning the same context again returns early, so the handler is never attached
                // twice to one selection manager.
                if (context == value)
                {
                    return;
                }

                context = value;

                if (selectionManger != null)
                {
                    // The handler is detached before the field is replaced, so the old selection
                    // manager stops calling into this instance.
                    selectionManger.BeginSelectionChanged -= OnSelectionChanged;
                }

                // A null context or a null DocumentContext leaves selectionManger null, and then
                // no handler is attached.
                selectionManger = context?.DocumentContext?.SelectionManager;

                if (selectionManger != null)
                {
                    selectionManger.BeginSelectionChanged += OnSelectionChanged;
                }
            }
        }

        public XnaDrawTransformation DrawTransformation
        {
            get { return graphicsViewModel.DrawTransformation; }
        }

        public Func<IEnumerable<IEntity>> InitialEntitySet
        {
            get { return initialEntitySet; }
            set { initialEntitySet = value; }
        }

        public PredefinedLayers PredefinedLayers
        {
            // Throws a NullReferenceException while Context is null.
            get { return Context.PredefinedLayers; }
        }

        public Lazy<StyledShapeFactory> StyledShapeFactory
        {
            get { return styledShapeFactory; }
            set { styledShapeFactory = value; }
        }

        public AxisAlignedBox ViewBoundingBox
        {
            get { return viewBoundingBox; }
            private set { viewBoundingBox = value; }
        }

        public OverlayGroup VirtualOverlayGroup
        {
            get { return virtualOverlayGroup; }
        }

        #endregion Public Properties

        #region Public Methods

        public void AddViewport(IXnaRenderViewport viewport)
        {
            if (viewport == null)
            {
                throw new ArgumentNullException(nameof(viewport));
            }

            ThrowIfDisposed();

            // The view model is built only once, so PointCloudLoaded is subscribed once, however
            // many viewports are added.
            if (graphicsViewModel == null)
            {
                // The three method groups are passed as callbacks, so the view model asks for
                // layers and the document context when it needs them rather than taking a snapshot
                // now.
                graphicsViewModel = new GraphicsViewModel(GetLayerProvider, GetPredefinedLayers, GetDocumentContext);
                graphicsViewModel.PointCloudLoaded += OnPointCloudLoaded;
            }

            graphicsViewModel.AddViewport(viewport);
        }

        public void ClearHighlighting()
        {
            // Highlighting an empty list with a null second argument replaces whatever is
            // currently highlighted.
            HighlightShapes(new List<LayeredStyledShape>(), null);
        }

        public void ClearTemporaryShapes()
        {
            ThrowIfDisposed();

            // For each layer, the view model gets an empty sequence together with that layer's
            // stored shapes; this is skipped when no viewport has been added yet.
            foreach (KeyValuePair<ILayer, IList<LayeredStyledShape>> entry in temporaryShapes)
            {
                graphicsViewModel?.ShowTemporary(Enumerable.Empty<LayeredStyledShape>(), entry.Value, entry.Key);
            }

            // The dictionary is cleared only after the loop, because changing it during
            // enumeration would throw.
            temporaryShapes.Clear();
        }

        public void ClearTemporaryShapes(ILayer layer)
        {
            ThrowIfDisposed();

            IList<LayeredStyledShape> shapes;
            // A layer with no stored temporary shapes makes this a no-op.
            if (!temporaryShapes.TryGetValue(layer, out shapes))
            {
                return;
            }

            graphicsViewModel?.ShowTemporary(Enumerable.Empty<LayeredStyledShape>(), shapes, layer);
            // The entry is removed even when graphicsViewModel is null, so the stored shapes are
            // dropped either way.
            temporaryShapes.Remove(layer);
        }

        public void ClearVirtualOverlayShape(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                // An empty id is rejected the same way as null, with ArgumentNullException.
                throw new ArgumentNullException(nameof(id));
            }

            ThrowIfDisposed();

            int removedCount = 0;
            // Iterates over a ToList snapshot because the group is modified inside the loop. Every
            // shape with a matching id is removed, not only the first, so duplicate ids all go.
            foreach (OverlayShape shape in VirtualOverlayGroup.Group.ToList())
            {
                if (shape != null && string.Equals(shape.Id, id) && VirtualOverlayGroup.Group.Remove(shape))
                {
                    removedCount++;
                }
            }

            // The event fires once per call, and only when at least one shape was actually
            // removed. For example, two shapes sharing the id give removedCount 2 and one
            // notification.
            if (removedCount > 0)
            {
                VirtualShapesModified(this, EventArgs.Empty);
            }
        }

        #endregion Public Methods
    }
}
