/*
 * Sorts incoming shapes into nineteen lazily created drawable collections, one per rendering path:
 * faces with or without normals and per-item colors, indexed faces, solids, several curve
 * variants, points, labels, symbols, text, sprites and image tiles. Each public AddShape overload
 * unwraps styled-shape collections, turns the style into an XnaShapeStyle through
 * ShapeStyleProvider, and funnels into the private AddShape. That method picks collections from
 * the shape's type, the transparency of its vertex and face colors, its line style and its item
 * counts, and returns the DrawableKind flags it touched. GetModifiedFlagForShape predicts those
 * flags without adding anything, so callers can dispose just the affected collections through
 * ClearAndDisposeModifiedDrawables. Lifecycle calls such as Initialize, Commit, Freeze, Draw,
 * Clear and Dispose fan out to the built-in collections, to externally added drawables and to the
 * base layer's own items.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;
    using NLog;
    using SharpDX;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using SharpDX.Toolkit.Graphics;
    using Color = SharpDX.Color;
    using Alrinor.Sprout.Extensions;


    /// <summary>
    /// Holds each built-in collection twice: in its own field, used for routing and for Commit,
    /// Freeze and IsDirty, and in the owned list, used for the generic fan-out calls.
    /// </summary>
    internal sealed class XnaGeometryLayerImpl : XnaGeometryLayer {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Each XnaLazyBufferedDrawables field stands for one rendering path. Its inner drawable is
        /// built by the factory given in the constructor the first time Value is read, and AddShape
        /// and its helpers read Value only when they actually add something.
        /// </summary>
        private readonly XnaLazyBufferedDrawables<XnaCurves> curves;
        private readonly XnaLazyBufferedDrawables<XnaCurvesExclusive> curvesExclusive;
        private readonly XnaLazyBufferedDrawables<XnaCurveStrips> curveStrips;
        private readonly XnaLazyBufferedDrawables<XnaCurves> curvesUnicolored;
        private readonly XnaLazyBufferedDrawables<XnaFaces> faces;
        private readonly XnaLazyBufferedDrawables<XnaFaces> facesN;
        private readonly XnaLazyBufferedDrawables<XnaFaces> facesUnicolored;
        private readonly XnaLazyBufferedDrawables<XnaFaces> facesUnicoloredN;
        private readonly XnaLazyBufferedDrawables<XnaImageTiles> imageTiles;
        private readonly XnaLazyBufferedDrawables<XnaIndexedFaces> indexedFaces;
        private readonly XnaLazyBufferedDrawables<XnaIndexedFaces> indexedFacesN;
        private readonly XnaLazyBufferedDrawables<XnaIndexedFaces> indexedFacesUnicolored;
        private readonly XnaLazyBufferedDrawables<XnaIndexedFaces> indexedFacesUnicoloredN;
        private readonly XnaLazyBufferedDrawables<XnaIndexedSolids> indexedSolids;
        private readonly XnaLazyBufferedDrawables<XnaLabels> labels;
        /// <summary>
        /// Drawables supplied through AddDrawable. They take part in every lifecycle call but are
        /// never selected by DrawableKind flags.
        /// </summary>
        private readonly List<XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables>> others;
        /// <summary>
        /// Every built-in collection, in the order Draw reaches them. Draw, Initialize, Clear,
        /// Dispose and RemoveAndDispose use this list, while IsDirty, Commit and Freeze name the
        /// collections one by one.
        /// </summary>
        private readonly List<IXnaDrawables> owned;
        private readonly XnaLazyBufferedDrawables<XnaPoints> points;
        private readonly XnaLazyBufferedDrawables<XnaSprites> sprites;
        private readonly XnaLazyBufferedDrawables<XnaSymbols> symbols;
        private readonly XnaLazyDrawables<XnaTextBatch> texts;
        /// <summary>
        /// Per-viewport visibility test that Draw applies on top of IsVisible. Only the constructor
        /// and CreateAndBindLayer assign it.
        /// </summary>
        private Predicate<IXnaRenderViewport> isVisiblePredicate;
        private bool checkForColoredItems;
        private bool drawOnTop;
        private int drawOrder;
        private XnaDrawTransformation drawTransformation;
        private bool isLocked;
        private bool? isSolidEnabled;
        private bool? isWireframeEnabled;
        private Func<IShapeStyle, XnaShapeStyle> shapeStyleProvider;
        #endregion

        #region Constructors

        /// <summary>
        /// The order of the Add calls fixes the order of owned, and so the order in which Draw,
        /// Initialize, Clear and Dispose reach the built-in collections: image tiles first, then
        /// indexed faces, solids, faces, the curve kinds, sprites, symbols, labels and text, with
        /// points last. The default predicate accepts every viewport, and the default style
        /// provider converts with ToShapeStyle.
        /// </summary>
        internal XnaGeometryLayerImpl() {
            this.others = new List<XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables>>();
            this.owned = new List<IXnaDrawables>();
            this.isVisiblePredicate = renderViewport => true;
            this.checkForColoredItems = true;
            this.shapeStyleProvider = shapeStyle => shapeStyle.ToShapeStyle();
            this.owned.Add(
                this.imageTiles = new XnaLazyBufferedDrawables<XnaImageTiles>(
                    () => new XnaImageTiles(this)));
            // The first constructor flag is true for the fields named Unicolored, and the second
            // is true for the fields ending in N. The same pattern holds for the XnaFaces fields
            // below.
            this.owned.Add(
                this.indexedFaces = new XnaLazyBufferedDrawables<XnaIndexedFaces>(
                    () => new XnaIndexedFaces(this, false, false)));
            this.owned.Add(
                this.indexedFacesN = new XnaLazyBufferedDrawables<XnaIndexedFaces>(
                    () => new XnaIndexedFaces(this, false, true)));
            this.owned.Add(
                this.indexedFacesUnicolored = new XnaLazyBufferedDrawables<XnaIndexedFaces>(
                    () => new XnaIndexedFaces(this, true, false)));
            this.owned.Add(
                this.indexedFacesUnicoloredN = new XnaLazyBufferedDrawables<XnaIndexedFaces>(
                    () => new XnaIndexedFaces(this, true, true)));
            this.owned.Add(
                this.indexedSolids = new XnaLazyBufferedDrawables<XnaIndexedSolids>(
                    () => new XnaIndexedSolids(this)));
            this.owned.Add(
                this.faces = new XnaLazyBufferedDrawables<XnaFaces>(
                    () => new XnaFaces(this, false, false)));
            this.owned.Add(
                this.facesN = new XnaLazyBufferedDrawables<XnaFaces>(
                    () => new XnaFaces(this, false, true)));
            this.owned.Add(
                this.facesUnicolored = new XnaLazyBufferedDrawables<XnaFaces>(
                    () => new XnaFaces(this, true, false)));
            this.owned.Add(
                this.facesUnicoloredN = new XnaLazyBufferedDrawables<XnaFaces>(
                    () => new XnaFaces(this, true, true)));
            this.owned.Add(
                this.curvesExclusive = new XnaLazyBufferedDrawables<XnaCurvesExclusive>(
                    () => new XnaCurvesExclusive(this)));
            this.owned.Add(
                this.curveStrips = new XnaLazyBufferedDrawables<XnaCurveStrips>(
                    () => new XnaCurveStrips(this)));
            // XnaCurves takes one flag, which is true for curvesUnicolored and false for curves.
            this.owned.Add(
                this.curvesUnicolored = new XnaLazyBufferedDrawables<XnaCurves>(
                    () => new XnaCurves(this, true)));
            this.owned.Add(
                this.curves = new XnaLazyBufferedDrawables<XnaCurves>(
                    () => new XnaCurves(this, false)));
            this.owned.Add(
                this.sprites = new XnaLazyBufferedDrawables<XnaSprites>(
                    () => new XnaSprites(this)));
            this.owned.Add(
                this.symbols = new XnaLazyBufferedDrawables<XnaSymbols>(
                    () => new XnaSymbols(this)));
            this.owned.Add(
                this.labels = new XnaLazyBufferedDrawables<XnaLabels>(
                    () => new XnaLabels(this)));
            this.owned.Add(
                this.texts = new XnaLazyDrawables<XnaTextBatch>(
                    () => new XnaTextBatch(this)));
            this.owned.Add(
                this.points = new XnaLazyBufferedDrawables<XnaPoints>(
                    () => new XnaPoints(this)));
            // The layer starts with the identity transform. CreateAndBindLayer with a predicate
            // copies this value into the child layer.
            this.DrawTransformation = XnaDrawTransformation.IdentityTransformation;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Layer-wide switch that is read when a shape is added. When it is false, AddShape sets
        /// options.CheckForColoredItems to false for solids, meshes and edges-only triangle
        /// collections, so they go to the unicolored collections, and AddLineSegments skips its
        /// scan for colored segments. Changing it affects only later adds.
        /// </summary>
        public override bool CheckForColoredItems {
            get {
                return this.checkForColoredItems;
            }
            set {
                this.checkForColoredItems = value;
            }
        }

        /// <summary>
        /// <see cref="XnaGeometryLayer.DrawOnTop"/>
        /// </summary>
        public override bool DrawOnTop {
            get {
                return this.drawOnTop;
            }
            // Draw reads this value; when it is true, the depth and stencil buffer is cleared
            // before anything in this layer is drawn.
            set {
                this.drawOnTop = value;
            }
        }

        /// <summary>
        /// <see cref="XnaGeometryLayer.DrawOrder"/>
        /// </summary>
        public override int DrawOrder {
            get {
                return this.drawOrder;
            }
            set {
                this.drawOrder = value;
            }
        }

        public override XnaDrawTransformation DrawTransformation {
            get {
                return this.drawTransformation;
            }
            set {
                this.drawTransformation = value;
            }
        }

        /// <summary>
        /// True as soon as any buffered collection, any external drawable or any base item reports
        /// dirty. The || chain stops at the first dirty one, so the remaining IsDirty getters are
        /// not evaluated.
        /// </summary>
        public override bool IsDirty {
            get {
                if(
                    this.curves.IsDirty ||
                    this.curvesUnicolored.IsDirty ||
                    this.curveStrips.IsDirty ||
                    this.curvesExclusive.IsDirty ||
                    this.faces.IsDirty ||
                    this.facesN.IsDirty ||
                    this.facesUnicolored.IsDirty ||
                    this.facesUnicoloredN.IsDirty ||
                    this.indexedFaces.IsDirty ||
                    this.indexedFacesN.IsDirty ||
                    this.indexedFacesUnicolored.IsDirty ||
                    this.indexedFacesUnicoloredN.IsDirty ||
                    this.indexedSolids.IsDirty ||
                    this.points.IsDirty ||
                    this.labels.IsDirty ||
                    this.symbols.IsDirty ||
                    this.imageTiles.IsDirty ||
                    this.sprites.IsDirty ||
                    this.others.Any(d => d.IsDirty) ||
                    this.Any(d => d.IsDirty)) { 
                    return true;
                }       
                return false;
            }
        }

        /// <summary>
        /// <see cref="XnaGeometryLayer.IsLocked"/>
        /// </summary>
        public override bool IsLocked {
            get {
                return this.isLocked;
            }
            set {
                this.isLocked = value;
            }
        }

        public override bool? IsSolidEnabled {
            get {
                return this.isSolidEnabled;
            }
            set {
                this.isSolidEnabled = value;
            }
        }

        public override bool? IsWireframeEnabled {
            get {
                return this.isWireframeEnabled;
            }
            set {
                this.isWireframeEnabled = value;
            }
        }

        /// <summary>
        /// Every public AddShape overload and GetModifiedFlagForShape go through this converter, so
        /// replacing it changes both how shapes are added and how they are classified.
        /// </summary>
        public override Func<IShapeStyle, XnaShapeStyle> ShapeStyleProvider {
            get {
                return this.shapeStyleProvider;
            }
            set {
                this.shapeStyleProvider = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The drawable joins the others list. It is then drawn, initialized, committed and frozen
        /// alongside the built-in collections. Duplicates are not filtered, so adding the same
        /// instance twice makes every fan-out reach it twice.
        /// </summary>
        public override void AddDrawable(XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables> drawable) {
            if(drawable == null) {
                throw new ArgumentNullException("drawable");
            }
            this.others.Add(drawable);
        }

        /// <summary>
        /// Collections are unpacked recursively. Each child keeps its own style, or inherits this
        /// shape's style when its own is null, and the children's flags are combined with OR. For
        /// example, a collection holding a point set and a label that are both added yields Points
        /// | Labels. A leaf shape is added once with a default-constructed XnaDrawableOptions.
        /// </summary>
        public override DrawableKind AddShape(StyledShape styledShape) {
            if(styledShape == null) {
                throw new ArgumentNullException("styledShape");
            }
            var modifiedShape = DrawableKind.None;
            var styledShapeCollection = styledShape.Shape as IStyledShapeCollection;
            if(styledShapeCollection != null) {
                foreach(var styledShape2 in styledShapeCollection.GetStyledShapes())
                    modifiedShape |= this.AddShape(
                        styledShape2.ShapeStyle != null
                            ? styledShape2
                            : new StyledShape(styledShape2.Shape, styledShape.ShapeStyle));
            }
            else {
                var options = new XnaDrawableOptions();
                modifiedShape = this.AddShape(
                    styledShape.Shape,
                    this.ShapeStyleProvider(styledShape.ShapeStyle),
                    options);
            }
            return modifiedShape;
        }
        
        /// <summary>
        /// This variant is for callers that feed added geometry to an octree composer and want a
        /// callback when an exclusive drawable takes a shape. Both the composer and the callback
        /// are wrapped in Lazy, so the factory runs at most once per call, and only when something
        /// reads Value.
        /// </summary>
        public override DrawableKind AddShape(
            StyledShape styledShape,
            Func<StyledShape, OctreeComposer<StyledShape>> octreeComposerFactory,
            Action<StyledShape, IXnaDrawable> exclusiveDrawable) {
            if(styledShape == null) {
                throw new ArgumentNullException("styledShape");
            }
            if(octreeComposerFactory == null) {
                throw new ArgumentNullException("octreeComposerFactory");
            }

            if(exclusiveDrawable == null) {
                throw new ArgumentNullException("exclusiveDrawable");
            }

            OctreeComposer<StyledShape> octreeComposer = null;
            var modifiedShape = DrawableKind.None;
            var styledShapeCollection = styledShape.Shape as IStyledShapeCollection;
            if(styledShapeCollection != null) {
                // One pair of lazies is shared by every child, so all children of the collection
                // feed a single composer. The callback always reports the top-level styled shape,
                // not the child.
                var lazyOctreeComposer = new Lazy<OctreeComposer<StyledShape>>(() => octreeComposerFactory(styledShape));
                var lazyExclusiveDrawable = new Lazy<Action<IXnaDrawable>>(() => drawable => exclusiveDrawable(styledShape, drawable));
                foreach(var styledShape2 in styledShapeCollection.GetStyledShapes()) {
                    // Options are built fresh for each child because the routing code writes
                    // CheckForColoredItems, IsWireframe and WireframeColor into them; only the two
                    // lazies are shared.
                    var options = new XnaDrawableOptions(lazyOctreeComposer, lazyExclusiveDrawable);
                    var subStyle = styledShape2.ShapeStyle ?? styledShape.ShapeStyle;
                    modifiedShape = modifiedShape | this.AddShape(
                                        styledShape2.Shape,
                                        this.ShapeStyleProvider(subStyle),
                                        options);
                }
                // The composer is read only when at least one child was added. If every child
                // returned DrawableKind.None, no composition is started here.
                if(modifiedShape != DrawableKind.None) {
                    octreeComposer = lazyOctreeComposer.Value;
                }
            }
            else {
                var options = new XnaDrawableOptions(
                    new Lazy<OctreeComposer<StyledShape>>(() => octreeComposerFactory(styledShape)),
                    new Lazy<Action<IXnaDrawable>>(() => drawable => exclusiveDrawable(styledShape, drawable)));
                modifiedShape = this.AddShape(
                    styledShape.Shape,
                    this.ShapeStyleProvider(styledShape.ShapeStyle),
                    options);
                if(modifiedShape != DrawableKind.None) {
                    octreeComposer = options.OctreeComposer.Value;
                }
            }
            // ComposeAsync is called once, after every child has been routed.
            if(octreeComposer != null) {
                octreeComposer.ComposeAsync();
            }
            return modifiedShape;
        }

        /// <summary>
        /// The style must not be null. A null shape is not checked here, but it reaches the
        /// XnaShapeStyle overload, which throws ArgumentNullException for it. Collection children
        /// that have no style of their own are given this style.
        /// </summary>
        public override DrawableKind AddShape(IShape shape, IShapeStyle style) {
            if(style == null) {
                throw new ArgumentNullException("style");
            }
            var modifiedShape = DrawableKind.None;
            var styledShapeCollection = shape as IStyledShapeCollection;
            if (styledShapeCollection != null) {
                foreach(var styledShape in styledShapeCollection.GetStyledShapes())
                    modifiedShape |= this.AddShape(
                        styledShape.ShapeStyle != null
                            ? styledShape
                            : new StyledShape(styledShape.Shape, style));
            }
            else {
                modifiedShape = this.AddShape(
                    shape,
                    this.ShapeStyleProvider(style));
            }
            return modifiedShape;
        }

        /// <summary>
        /// Both arguments are checked, and then the call is delegated with a default-constructed
        /// XnaDrawableOptions.
        /// </summary>
        public override DrawableKind AddShape(IShape shape, XnaShapeStyle style) {
            if(shape == null) {
                throw new ArgumentNullException("shape");
            }
            if(style == null) {
                throw new ArgumentNullException("style");
            }
            var options = new XnaDrawableOptions();
            return this.AddShape(shape, style, options);
        }

        /// <summary>
        /// Clears the base layer's items first, then the built-in collections, then the external
        /// ones.
        /// </summary>
        public override void Clear() {
            base.Clear();
            this.owned.ForEach(d => d.Clear());
            this.others.ForEach(d => d.Clear());
        }

        /// <summary>
        /// Same order as Clear, but each target is also asked to dispose of what it held.
        /// </summary>
        public override void ClearAndDispose() {
            base.ClearAndDispose();
            this.owned.ForEach(d => d.ClearAndDispose());
            this.others.ForEach(d => d.ClearAndDispose());
        }

        /// <summary>
        /// Acts only on built-in collections whose flag is set and whose inner drawable already
        /// exists; external drawables and base items are left alone. Example: passing Points |
        /// Labels when only points was ever created touches points alone. The flags usually come
        /// from AddShape or GetModifiedFlagForShape.
        /// </summary>
        public override void ClearAndDisposeModifiedDrawables(DrawableKind modifiedShapesFlag) {
            this
                .GetModifiedDrawables(modifiedShapesFlag)
                .ForEach(d => d.ClearAndDispose());
        }

        public override void ClearAndUnbind() {
            base.ClearAndUnbind();
            this.owned.ForEach(d => d.ClearAndUnbind());
            this.others.ForEach(d => d.ClearAndUnbind());
        }

        /// <summary>
        /// Commits every buffered collection concurrently. Parallel.Invoke waits for all actions to
        /// finish, so one failing collection does not stop the others. Their exceptions arrive
        /// together in one AggregateException, which is flattened, logged per inner exception and
        /// swallowed, so a commit failure never reaches the caller as an exception. The external
        /// drawables and the base items are each committed one after another inside a single
        /// action. Because the actions can run at the same time, each collection's Commit must not
        /// depend on another collection's state.
        /// </summary>
        public override void Commit() {
            try {
                Parallel.Invoke(
                    () => this.curves.Commit(),
                    () => this.curvesUnicolored.Commit(),
                    () => this.curveStrips.Commit(),
                    () => this.curvesExclusive.Commit(),
                    () => this.faces.Commit(),
                    () => this.facesN.Commit(),
                    () => this.facesUnicolored.Commit(),
                    () => this.facesUnicoloredN.Commit(),
                    () => this.indexedFaces.Commit(),
                    () => this.indexedFacesN.Commit(),
                    () => this.indexedFacesUnicolored.Commit(),
                    () => this.indexedFacesUnicoloredN.Commit(),
                    () => this.indexedSolids.Commit(),
                    () => this.points.Commit(),
                    () => this.labels.Commit(),
                    () => this.symbols.Commit(),
                    () => this.imageTiles.Commit(),
                    () => this.sprites.Commit(),
                    () => this.others.ForEach(d => d.Commit()),
                    () => this.ForEach(d => d.Commit()));
            }
            catch(AggregateException aggregateException) {
                foreach(var exception in aggregateException.Flatten().InnerExceptions) {
                    XnaGeometryLayerImpl.Logger.Error(exception, "Failed to commit geometry type.");
                }
            }
        }

        /// <summary>
        /// Creates a layer through XnaGeometryLayer.CreateLayer and hands it to AddAndBind before
        /// returning it. No settings of this layer are copied here.
        /// </summary>
        public override XnaGeometryLayer CreateAndBindLayer() {
            var result = XnaGeometryLayer.CreateLayer();
            this.AddAndBind(result);
            return result;
        }

        /// <summary>
        /// Casts the new layer to XnaGeometryLayerImpl, so CreateLayer must return that type or the
        /// cast throws. Only the visibility predicate, the draw transformation and the style
        /// provider are set. CheckForColoredItems, DrawOnTop, DrawOrder and the enable flags keep
        /// the new layer's constructor defaults.
        /// </summary>
        public override XnaGeometryLayer CreateAndBindLayer(Predicate<IXnaRenderViewport> isVisiblePredicate) {
            if(isVisiblePredicate == null) {
                throw new ArgumentNullException("isVisiblePredicate");
            }
            var result = (XnaGeometryLayerImpl)this.CreateAndBindLayer();
            result.isVisiblePredicate = isVisiblePredicate;
            result.DrawTransformation = this.DrawTransformation;
            result.ShapeStyleProvider = this.ShapeStyleProvider;
            return result;
        }

        /// <summary>
        /// Returns early, drawing nothing and skipping the base items too, when the layer is hidden
        /// or its predicate rejects the viewport. Otherwise the external drawables draw first, then
        /// the built-in collections in owned order, then the base items.
        /// </summary>
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            if(!this.IsVisible || !this.isVisiblePredicate(renderViewport)) {
                return;
            }
            if(this.DrawOnTop) {
                // With depth and stencil cleared, nothing drawn earlier into this render target
                // can hide this layer's geometry through the depth test.
                renderViewport.RenderTarget.ClearDepthAndStencilBuffer();
            }
            this.others.ForEach(d => d.Draw(renderViewport, graphicsDevice));
            this.owned.ForEach(d => d.Draw(renderViewport, graphicsDevice));
            base.Draw(renderViewport, graphicsDevice);
        }

        /// <summary>
        /// Uses the same concurrent fan-out as Commit, applied to Freeze. Errors are logged per
        /// exception and not rethrown.
        /// </summary>
        public override void Freeze() {
            try {
                Parallel.Invoke(
                    () => this.curves.Freeze(),
                    () => this.curvesUnicolored.Freeze(),
                    () => this.curveStrips.Freeze(),
                    () => this.curvesExclusive.Freeze(),
                    () => this.faces.Freeze(),
                    () => this.facesN.Freeze(),
                    () => this.facesUnicolored.Freeze(),
                    () => this.facesUnicoloredN.Freeze(),
                    () => this.indexedFaces.Freeze(),
                    () => this.indexedFacesN.Freeze(),
                    () => this.indexedFacesUnicolored.Freeze(),
                    () => this.indexedFacesUnicoloredN.Freeze(),
                    () => this.indexedSolids.Freeze(),
                    () => this.points.Freeze(),
                    () => this.labels.Freeze(),
                    () => this.symbols.Freeze(),
                    () => this.imageTiles.Freeze(),
                    () => this.sprites.Freeze(),
                    () => this.others.ForEach(d => d.Freeze()),
                    () => this.ForEach(d => d.Freeze()));
            }
            catch(AggregateException aggregateException) {
                foreach(var exception in aggregateException.Flatten().InnerExceptions) {
                    XnaGeometryLayerImpl.Logger.Error(exception, "Failed to prepare geometry type.");
                }
            }
        }

        /// <summary>
        /// Predicts, without adding anything, which DrawableKind flags AddShape would report for
        /// the shape. Callers use it to dispose affected collections before adding again. Where
        /// AddShape later picks one of several face collections by texture, face count or coloring,
        /// all four candidates are returned, so in those cases the result is a superset.
        /// </summary>
        public override DrawableKind GetModifiedFlagForShape(StyledShape styledShape) {
            if(styledShape == null) {
                throw new ArgumentNullException("styledShape");
            }
            var styledShapeCollection = styledShape.Shape as IStyledShapeCollection;
            var modifiedShape = DrawableKind.None;
            // For a collection, each child is classified with its own style and the flags are
            // combined with OR. An empty collection gives None.
            if(styledShapeCollection != null)
                return styledShapeCollection.GetStyledShapes().Aggregate(modifiedShape, (current, item) => current | this.GetModifiedFlagForShape(item));

            var style = this.ShapeStyleProvider(styledShape.ShapeStyle);
            var vertexIsTransparent = style.VertexColor.IsTransparent();
            var faceIsTransparent = style.FaceColor.IsTransparent();
            var shape = styledShape.Shape;
            // Solids always map to IndexedSolids, whatever their style, as AddSolid always adds
            // them there.
            if (shape is ISolid)
                return DrawableKind.IndexedSolids;
            var mesh = shape as IMesh;
            if(mesh != null) {
                var faceKind = mesh.GetFaceKind();
                var meshKind = mesh.GetMeshKind();
                // Faces count as drawn unless the mesh is wireframe-only, and then only when the
                // face color is visible or the mesh has its own colored faces.
                var drawFaces
                    = (faceKind != FaceKind.Wireframe)
                        && (!faceIsTransparent || mesh.GetHasColoredFaces());
                // Inner lines need a face kind other than Solid and a visible vertex color. When
                // faces are drawn as well, inner lines count only if the edge color differs from
                // the face color and the line is not both one pixel wide and solid; AddShape
                // handles that last case by passing a wireframe color to the face drawable.
                var drawInnerLines
                    = (faceKind != FaceKind.Solid)
                        && !vertexIsTransparent
                        && (
                            !drawFaces
                            || (!style.VertexColor.Equals(style.FaceColor)
                                && (!style.IsOnePixelLine || !style.IsSolidLine)));
                var hasNormals = mesh.GetHasNormals();

                // Example: an opaque triangle mesh without normals, with face kind Solid, a
                // visible vertex color and at least one boundary gives Faces | FacesUnicolored |
                // IndexedFaces | IndexedFacesUnicolored | Curves | CurvesUnicolored.
                if(meshKind == MeshKind.Triangle) {
                    if(drawFaces) {
                        modifiedShape |= hasNormals
                            ? DrawableKind.FacesN | DrawableKind.FacesUnicoloredN | DrawableKind.IndexedFacesN | DrawableKind.IndexedFacesUnicoloredN
                            : DrawableKind.Faces | DrawableKind.FacesUnicolored | DrawableKind.IndexedFaces | DrawableKind.IndexedFacesUnicolored;
                    }
                    if(drawInnerLines) {
                        // In the edges-only case with transparent faces and one-pixel solid lines,
                        // AddShape routes the mesh through AddMesh, so face flags are reported
                        // instead of CurvesEclusive.
                        if(faceIsTransparent && style.IsOnePixelLine && style.IsSolidLine) {
                            modifiedShape |= hasNormals
                                ? DrawableKind.FacesN | DrawableKind.FacesUnicoloredN | DrawableKind.IndexedFacesN | DrawableKind.IndexedFacesUnicoloredN
                                : DrawableKind.Faces | DrawableKind.FacesUnicolored | DrawableKind.IndexedFaces | DrawableKind.IndexedFacesUnicolored;
                        }
                        else {
                            modifiedShape |= DrawableKind.CurvesEclusive;
                        }
                    }
                }
                else {
                    if(drawFaces) {
                        modifiedShape |= hasNormals
                            ? DrawableKind.FacesN | DrawableKind.FacesUnicoloredN | DrawableKind.IndexedFacesN | DrawableKind.IndexedFacesUnicoloredN
                            : DrawableKind.Faces | DrawableKind.FacesUnicolored | DrawableKind.IndexedFaces | DrawableKind.IndexedFacesUnicolored;
                    }
                    if(drawInnerLines) {
                        modifiedShape |= DrawableKind.CurvesEclusive;
                    }
                }
                // AddShape adds boundary curves whenever the vertex color is visible, so this flag
                // pair does not depend on the face kind.
                if(!vertexIsTransparent && mesh.GetBoundaries().Any()) {
                    modifiedShape |= DrawableKind.Curves | DrawableKind.CurvesUnicolored;
                }
                return modifiedShape;
            }
            // A triangle container that is not an IFace and has a visible vertex color can fall
            // out of this block into the checks below. A shape that also holds line segments can
            // therefore pick up curve flags there.
            if(shape is IContainsTriangles) {
                // NOTE the nesting of conditions is used on purpose. This makes the decision logic more visible.
                var face = shape as IFace;
                // The & operator evaluates both boolean operands and binds tighter than &&. The
                // test therefore reads: the vertex color is visible, the face color is
                // transparent, and the shape is an ITriangleCollection, which means an edges-only
                // triangle collection.
                if(!vertexIsTransparent & faceIsTransparent && (shape is ITriangleCollection)) {
                    modifiedShape |= DrawableKind.Faces | DrawableKind.FacesUnicolored | DrawableKind.IndexedFaces | DrawableKind.IndexedFacesUnicolored;
                    if(face != null && face.GetBoundaries().Any()) {
                        modifiedShape |= DrawableKind.Curves | DrawableKind.CurvesUnicolored;
                    }
                    return modifiedShape;
                }
                if(!faceIsTransparent) {
                    modifiedShape |= DrawableKind.Faces | DrawableKind.FacesUnicolored | DrawableKind.IndexedFaces | DrawableKind.IndexedFacesUnicolored;
                }
                if(vertexIsTransparent) {
                    return modifiedShape;
                }
                if(face != null) {
                    if(face.GetBoundaries().Any()) {
                        modifiedShape |= DrawableKind.Curves | DrawableKind.CurvesUnicolored;
                    }
                    if(shape is ImageTile) {
                        modifiedShape |= DrawableKind.ImageTiles;
                    }
                    return modifiedShape;
                }
            }
            // A visible vertex color adds both curve flags. Under a transparent style, the shape
            // is kept only if some segment carries its own color, and then only Curves is
            // reported.
            var lineSegmentContainer = shape as IContainsLineSegments;
            if(lineSegmentContainer != null) {
                if(!vertexIsTransparent) {
                    modifiedShape |= DrawableKind.Curves | DrawableKind.CurvesUnicolored;
                }
                else if(lineSegmentContainer.GetLineSegments().OfType 
                    <IColored>().Any()) {
                    modifiedShape |= DrawableKind.Curves;
                }
                return modifiedShape;
            }
            // Colored point sets and single colored points always report Points, as AddShape adds
            // them even under a transparent style. Plain points need a visible vertex color.
            var coloredPoint3Enumerable = shape as IEnumerable<IColoredPoint3>;
            if(coloredPoint3Enumerable != null) {
                return DrawableKind.Points;
            }
            var point3Enumerable = shape as IEnumerable<IPoint3>;
            if(point3Enumerable != null) {
                if(!vertexIsTransparent) {
                    modifiedShape |= DrawableKind.Points;
                }
                return modifiedShape;
            }
            var coloredPoint = shape as IColoredPoint3;
            if(coloredPoint != null) {
                return DrawableKind.Points;
            }
            var point = shape as IPoint3;
            if(point != null) {
                if(!vertexIsTransparent) {
                    modifiedShape |= DrawableKind.Points;
                }
                return modifiedShape;
            }
            var text = shape as Text;
            if(text != null) {
                return DrawableKind.Text;
            }
            var label = shape as Label;
            if(label != null) {
                return DrawableKind.Labels;
            }
            var symbol = shape as Symbol;
            if(symbol != null) {
                return DrawableKind.Symbols;
            }
            // Shapes that match none of the tests yield None.
            return modifiedShape;
        }

        /// <summary>
        /// Initializes the external drawables, then the built-in collections, then the base items.
        /// Uninitialize runs in exactly the reverse order.
        /// </summary>
        public override void Initialize(GraphicsDevice graphicsDevice) {
            this.others.ForEach(d => d.Initialize(graphicsDevice));
            this.owned.ForEach(d => d.Initialize(graphicsDevice));
            base.Initialize(graphicsDevice);
        }

        /// <summary>
        /// True when the shape's predicted flags intersect the mask. Example: a label predicts
        /// Labels, so a mask of Labels | Points gives true and a mask of Curves gives false.
        /// </summary>
        public override bool IsShapeTypeModified(DrawableKind modifedShapesFlag, StyledShape styledShape) {
            return (this.GetModifiedFlagForShape(styledShape) & modifedShapesFlag) != 0;
        }
        
        /// <summary>
        /// Offers the drawable to the base items and to every collection without stopping at the
        /// first hit. Returns true if any of them removed it.
        /// </summary>
        public override bool RemoveAndDispose(IXnaDrawable drawable) {
            if(drawable == null) {
                throw new ArgumentNullException("drawable");
            }
            var result = base.RemoveAndDispose(drawable);
            this.owned.ForEach(d => {
                if(d.RemoveAndDispose(drawable)) {
                    result = true;
                }
            });
            this.others.ForEach(d => {
                if(d.RemoveAndDispose(drawable)) {
                    result = true;
                }
            });
            return result;
        }

        public override void Uninitialize(GraphicsDevice graphicsDevice) {
            base.Uninitialize(graphicsDevice);
            this.owned.ForEach(d =>  d.Uninitialize(graphicsDevice));
            this.others.ForEach(d => d.Uninitialize(graphicsDevice));
        }
        
        /// <summary>
        /// Returns null for null, and returns the same instance when the sequence already
        /// implements IList&lt;T&gt;, so writes through the result reach the source. Any other
        /// sequence is copied into a new List&lt;T&gt;.
        /// </summary>
        internal static IList<T> AsList<T>(IEnumerable<T> enumerable) {
            if(enumerable == null) {
                return null;
            }
            var result = enumerable as IList<T>;
            return result ?? new List<T>(enumerable);
        }

        /// <summary>
        /// Built-in collections are released through TryDispose and external ones through Dispose,
        /// before the base layer disposes of itself. The disposing argument is passed through to
        /// the base unchanged.
        /// </summary>
        protected override void Dispose(bool disposing) {
            this.owned.ForEach(d => d.TryDispose());
            this.others.ForEach(d => d.Dispose());
            base.Dispose(disposing);
        }

        private static void AddBoundriesToOctree(
            IEnumerable<IBoundary> boundaries,
            XnaDrawableOptions options) {
            var composer = options.OctreeComposer.Value;
            if(boundaries == null || composer == null) {
                return;
            }
            foreach(var boundary in boundaries) {
                var lineSegments = boundary.GetLineSegments().ToList();
                foreach(var lineSegment in lineSegments) {
                    composer.Add(lineSegment);
                }
            }
        }

        /// <summary>
        /// Returns a LineSegmentStrip only when its Count is above segmentCountLimit; a Polyline
        /// with exactly one part is unwrapped first. Anything else yields null. Example with the
        /// limit of 2048 used in AddLineSegments: a strip with a Count of 3000 is returned, a strip
        /// with a Count of 100 gives null, and a Polyline of two parts gives null.
        /// </summary>
        private static LineSegmentStrip AsCurveStrip(IContainsLineSegments curve, int segmentCountLimit) {
            var strip = curve as LineSegmentStrip;
            if(strip != null) {
                return strip.Count > segmentCountLimit ? strip : null;
            }
            var polyline = curve as Polyline;
            if(polyline != null && polyline.Count == 1) {
                return AsCurveStrip(polyline[0], segmentCountLimit);
            }
            return null;
        }
        
        /// <summary>
        /// For each boundary of the face, adds its offset copies and, when addLineSegments is true,
        /// the boundary's own segments, combining the flags with OR. Callers pass whether the
        /// vertex and face colors differ, or false for edges-only triangle collections.
        /// </summary>
        private DrawableKind AddBoundaries(
            IFace face,
            XnaShapeStyle style,
            XnaDrawableOptions options,
            bool addLineSegments) {
            var modifiedShape = DrawableKind.None;
            foreach(var boundary in face.GetBoundaries()) {
                modifiedShape |= this.AddOffsets(boundary, style, options);
                if(addLineSegments) {
                    modifiedShape |= this.AddLineSegments(boundary, style, options);
                }
            }
            return modifiedShape;
        }

        /// <summary>
        /// options.CheckForColoredItems chooses the indexed-face variant: colored items go to
        /// indexedFaces, all others to indexedFacesUnicolored. AddFacesN does the same for the N
        /// collections.
        /// </summary>
        private DrawableKind AddFaces(
            IContainsIndexedFaces containsFaces,
            XnaShapeStyle style,
            XnaDrawableOptions options) {
            if(options.CheckForColoredItems) {
                this.indexedFaces.Value.Add(containsFaces, style, options);
                return DrawableKind.IndexedFaces;
            }
            else {
                this.indexedFacesUnicolored.Value.Add(containsFaces, style, options);
                return DrawableKind.IndexedFacesUnicolored;
            }            
        }

        private DrawableKind AddFacesN(
            IContainsIndexedFaces containsFaces,
            XnaShapeStyle style,
            XnaDrawableOptions options) {
            if(options.CheckForColoredItems) {
                this.indexedFacesN.Value.Add(containsFaces, style, options);
                return DrawableKind.IndexedFacesN;
            }
            else {
                this.indexedFacesUnicoloredN.Value.Add(containsFaces, style, options);
                return DrawableKind.IndexedFacesUnicoloredN;
            }
        }

        /// <summary>
        /// Sends every segment of the mesh to curvesExclusive. IsWireframe is set on the options
        /// object itself, so any later add in the same AddShape call that reuses it, such as the
        /// boundaries, sees it set as well.
        /// </summary>
        private DrawableKind AddLineSegments(IMesh shape, XnaShapeStyle style, XnaDrawableOptions options) {
            options.IsWireframe = true;
            this.
                curvesExclusive.
                Value.
                Add(shape.GetLineSegments(), style, options);
            return DrawableKind.CurvesEclusive;
        }

        private DrawableKind AddLineSegments(IContainsLineSegments shape, XnaShapeStyle style, XnaDrawableOptions options) {
            // The segments are materialized once because they are scanned and counted below.
            var lineSegments = shape.GetLineSegments().ToList();
            // When the layer allows colored items but the options do not yet ask for them, plain
            // segment, triangle and quad collections are scanned for segments that implement
            // IColored. The result is written into options for this add and any later add that
            // shares them.
            if(this.CheckForColoredItems && !options.CheckForColoredItems) {
                if(shape is ILineSegmentCollection || shape is ITriangleCollection || shape is IQuadCollection) {
                    options.CheckForColoredItems = lineSegments.OfType<IColored>().Any();
                }
            }
            
            // NOTE The geometry shader for curveStrips is better performing than the one for curves and should be used whenever possible.
            if(style.IsSolidLine && style.IsOnePixelLine && !options.CheckForColoredItems) {
                // Only uncolored lines that are both solid and one pixel wide can take the fast
                // paths: a strip above 2048 goes whole to curveStrips, otherwise a collection of
                // more than 256 segments goes to curvesUnicolored. Example: 1000 uncolored
                // segments that do not form one large strip land in curvesUnicolored, while 100
                // segments land in curves. A line that is not solid, or not one pixel wide, always
                // lands in curves.
                var curveStrip = XnaGeometryLayerImpl.AsCurveStrip(shape, 2048);
                if(curveStrip != null) {
                    this.
                    curveStrips.
                        Value.
                        Add(curveStrip, curveStrip.ForceClose, style, options);
                    return DrawableKind.CurveStrips;
                }
                if(lineSegments.Count > 256) {
                    this.
                        curvesUnicolored.
                        Value.
                        Add(lineSegments, style, options);
                    return DrawableKind.CurvesUnicolored;
                }
            }
            this.
                curves.
                Value.
                Add(lineSegments, style, options);
            return DrawableKind.Curves;
        }

        /// <summary>
        /// An indexed-face collection is used only for meshes that expose indexed faces and either
        /// have a texture or are uncolored with more than 256 faces; every other mesh goes to the
        /// triangle collections. Normals select the N variant on both paths. Example: an
        /// untextured, uncolored indexed mesh of 1000 faces without normals goes to
        /// indexedFacesUnicolored, but with 100 faces it goes to facesUnicolored.
        /// </summary>
        private DrawableKind AddMesh(IMesh mesh, XnaShapeStyle style, XnaDrawableOptions options) {
            var containsFaces = mesh as IContainsIndexedFaces;
            if (containsFaces != null) {
                if (style.Texture != null || (!options.CheckForColoredItems && mesh.GetFaceCount() > 256)) {
                    return !mesh.GetHasNormals()
                        ? this.AddFaces(containsFaces, style, options)
                        : this.AddFacesN(containsFaces, style, options);
                }
            }
            return !mesh.GetHasNormals()
                ? this.AddTriangles(mesh, style, options)
                : this.AddTrianglesN(mesh, style, options);
        }

        /// <summary>
        /// Adds one shifted copy of the curve's segments for each offset vector returned by
        /// GetOffsets. Null offsets or an empty segment list add nothing. Solid, uncolored lines
        /// use curvesUnicolored and all others use curves. The flag is set once segments exist,
        /// whatever the number of offset vectors.
        /// </summary>
        private DrawableKind AddOffsets(ICurve curve, XnaShapeStyle style, XnaDrawableOptions options) {
            var modifiedShape = DrawableKind.None;
            var vectors = curve.GetOffsets();
            if(vectors != null) {
                var lineSegments = curve.GetLineSegments().ToList();
                if(lineSegments.Count > 0) {

                    if (style.IsSolidLine && !options.CheckForColoredItems) {
                        foreach(var vector in vectors) {
                            this.curvesUnicolored.Value.Add(LineSegment.Offset(lineSegments, vector, true), style, options);
                        }
                        modifiedShape |= DrawableKind.CurvesUnicolored;
                    }
                    else {
                        foreach(var vector in vectors) {
                            this.curves.Value.Add(LineSegment.Offset(lineSegments, vector, true), style, options);
                        }
                        modifiedShape |= DrawableKind.Curves;
                    }                    
                }
            }
            return modifiedShape;
        }

        /// <summary>
        /// Tests the shape, in this order, as a solid, mesh, triangle container, line-segment
        /// container, colored point set, point set, colored point, point, label, text, sprite and
        /// symbol. The shape is added to the matching collections and their flags are returned. The
        /// first matching test returns, except that a triangle container that is not an IFace can
        /// continue to the line-segment test. The options are written to along the way, which is
        /// why each public overload builds a fresh instance.
        /// </summary>
        private DrawableKind AddShape(IShape shape, XnaShapeStyle style, XnaDrawableOptions options) {
            var modifiedShape = DrawableKind.None;
            var vertexIsTransparent = style.VertexColor.IsTransparent();
            var faceIsTransparent = style.FaceColor.IsTransparent();
            var solid = shape as ISolid;
            if(solid != null) {
                // Per-item colors are honored only when the layer allows them and the solid
                // actually has colored faces or colored segments.
                options.CheckForColoredItems = this.CheckForColoredItems
                    && (solid.GetHasColoredFaces() || solid.GetHasColoredLineSegments());

                return this.AddSolid(solid, style, options);
            }
            var mesh = shape as IMesh;
            if(mesh != null) {
                options.CheckForColoredItems = this.CheckForColoredItems
                    && mesh.GetHasColoredFaces();
                var faceKind = mesh.GetFaceKind();
                var meshKind = mesh.GetMeshKind();
                // With a transparent face color, faces are still drawn when the mesh has colored
                // faces to show.
                var drawFaces
                    = (faceKind != FaceKind.Wireframe) 
                        && (!faceIsTransparent || options.CheckForColoredItems);
                var drawInnerLines
                    = (faceKind != FaceKind.Solid)
                        && !vertexIsTransparent;

                // Uncolored triangle meshes can have their edges drawn inside the face drawable.
                // Colored meshes and meshes that are not triangle meshes take the general branch
                // below.
                if(meshKind == MeshKind.Triangle
                    && !options.CheckForColoredItems) {
                    if(drawFaces) {
                        // Edges in a color other than the face color, drawn as one-pixel solid
                        // lines, are passed as WireframeColor in the options. The face drawable
                        // then receives them, and no curvesExclusive lines are added for this
                        // mesh.
                        if(
                            faceKind != FaceKind.Solid
                            && !vertexIsTransparent
                            && !style.VertexColor.Equals(style.FaceColor)
                            && style.IsOnePixelLine
                            && style.IsSolidLine) {
                            options.WireframeColor = style.VertexColor.ToVector4();
                            drawInnerLines = false;
                        }                            
                        modifiedShape |= this.AddMesh(mesh, style, options);
                    }
                    if(drawInnerLines) {
                        // In the edges-only case with transparent faces, one-pixel solid lines go
                        // through AddMesh with the same options instead of through
                        // curvesExclusive.
                        if(faceIsTransparent && style.IsOnePixelLine && style.IsSolidLine) {
                            modifiedShape |= this.AddMesh(mesh, style, options);
                        }
                        else {
                            modifiedShape |= this.AddLineSegments(mesh, style, options);
                        }                        
                    }
                }
                else {
                    if(drawFaces) {
                        // Faces are added with a new style copied from the given one. Its
                        // VertexColor is White when per-item colors are used and no inner lines
                        // follow, and Transparent otherwise; the caller's style object is not
                        // changed.
                        modifiedShape |= this.AddMesh(
                            mesh,
                            new XnaShapeStyle(style) {
                                VertexColor = options.CheckForColoredItems && !drawInnerLines ? Color.White : Color.Transparent
                            },
                            options);
                    }
                    if(drawInnerLines) {
                        modifiedShape |= this.AddLineSegments(mesh, style, options);
                    }
                }
                // NOTE: Because we do not exactly calculate the color I added a check
                if(!vertexIsTransparent) {
                    // Boundaries follow whenever the vertex color is visible. Their own segments
                    // are added only when the vertex and face colors differ, but their offset
                    // copies are added in both cases.
                    modifiedShape |= this.AddBoundaries(mesh, style, options, style.VertexColor != style.FaceColor);
                }
                return modifiedShape;
            }
            var containsTriangles = shape as IContainsTriangles;
            if(containsTriangles != null) {
                // NOTE the nesting of comparisons is used on purpose. This makes the decision logic more visible.
                var face = shape as IFace;
                // For an edges-only triangle collection, coloring is decided by scanning the
                // triangles for IColored. The triangles are then added, and the face boundaries
                // contribute only offset copies.
                if(!vertexIsTransparent & faceIsTransparent && (shape is ITriangleCollection)) {
                    options.CheckForColoredItems = this.CheckForColoredItems
                        && containsTriangles.GetTriangles().OfType<IColored>().Any();
                    modifiedShape |= this.AddTriangles(containsTriangles, style, options);
                    if(face != null) {
                        modifiedShape |= this.AddBoundaries(face, style, options, false);
                    }
                    return modifiedShape;
                }

                // Opaque faces are filled. After that, a transparent vertex color ends the shape,
                // except that an image tile whose texture has a source is still added.
                if(!faceIsTransparent) {
                    modifiedShape |= this.AddTriangles(containsTriangles, style, options);
                }
                if(vertexIsTransparent) {
                    if(face != null) {
                        var imageTile = shape as ImageTile;
                        if(imageTile != null) {
                            if(imageTile.Texture?.Source != null) {
                                this.imageTiles.Value.Add(imageTile, options);
                                modifiedShape |= DrawableKind.ImageTiles;
                            }
                        }
                    }
                    return modifiedShape;
                }
                if(face != null) {
                    // NOTE For better performance we have separated all curve and face
                    // drawing in separate drawables.
                    var addLineSegments = style.VertexColor != style.FaceColor;
                    modifiedShape |= this.AddBoundaries(face, style, options, addLineSegments);
                    // Image tiles are added only when their texture has a source; a tile without
                    // one contributes only its faces and boundaries.
                    var imageTile = shape as ImageTile;
                    if(imageTile != null) {
                        if(imageTile.Texture?.Source != null) {
                            this.imageTiles.Value.Add(imageTile, options);
                            modifiedShape |= DrawableKind.ImageTiles;
                        }
                    }
                    return modifiedShape;
                }
            }
            var lineSegmentContainer = shape as IContainsLineSegments;
            if(lineSegmentContainer != null) {
                // Segments are kept if the vertex color is visible or any segment carries its own
                // color. For a curve, its offset copies are added before the segments.
                if(!vertexIsTransparent ||
                    lineSegmentContainer.GetLineSegments().OfType<IColored>().Any()) {
                    var curve = shape as ICurve;
                    if(curve != null) {
                        modifiedShape |= this.AddOffsets(curve, style, options);
                    }
                    modifiedShape |= this.AddLineSegments(lineSegmentContainer, style, options);
                }
                return modifiedShape;
            }
            // Colored point sets and single colored points are added even under a transparent
            // style. Plain ones below need a visible vertex color.
            var coloredPointEnum = shape as IEnumerable<IColoredPoint3>;
            if(coloredPointEnum != null) {
                this.points.Value.Add(coloredPointEnum, style, options);
                modifiedShape |= DrawableKind.Points;
                return modifiedShape;
            }
            var pointEnum = shape as IEnumerable<IPoint3>;
            if(pointEnum != null) {
                if(!vertexIsTransparent) {
                    this.points.Value.Add(pointEnum, style, options);
                    modifiedShape |= DrawableKind.Points;
                }
                return modifiedShape;
            }
            var coloredPoint = shape as IColoredPoint3;
            if(coloredPoint != null) {
                this.points.Value.Add(coloredPoint, style, options);
                modifiedShape |= DrawableKind.Points;
                return modifiedShape;
            }
            var point = shape as IPoint3;
            if(point != null) {
                if(!vertexIsTransparent) {
                    this.points.Value.Add(point, style, options);
                    modifiedShape |= DrawableKind.Points;
                }
                return modifiedShape;
            }
            var label = shape as Label;
            if(label != null) {
                // A label needs a positive size, a width factor that is not close to zero and a
                // visible vertex color. Otherwise nothing is added and None is returned.
                if(label.Size > 0 && !((double)label.WidthFactor).AlmostZero() && !vertexIsTransparent) {
                    this.labels.Value.Add(label, style, options);
                    modifiedShape |= DrawableKind.Labels;
                }
                return modifiedShape;
            }
            var text = shape as Text;
            if(text != null) {
                // Text needs non-blank content and a visible vertex color. It is added without
                // options, as are sprites and symbols.
                if(!string.IsNullOrWhiteSpace(text.Value) && !vertexIsTransparent) {
                    this.texts.Value.Add(text, style);
                    modifiedShape |= DrawableKind.Text;
                }
                return modifiedShape;
            }
            var sprite = shape as Sprite;
            if(sprite != null) {
                // A sprite is kept if either the style's vertex color or the sprite's own color is
                // visible.
                if(!vertexIsTransparent || !sprite.Color.IsTransparent()) {
                    this.sprites.Value.Add(sprite, style);
                    modifiedShape |= DrawableKind.Sprite;
                }
                return modifiedShape;
            }
            var symbol = shape as Symbol;
            if(symbol != null) {
                // A symbol needs a positive size and a visible vertex color.
                if(symbol.Size > 0 && !vertexIsTransparent) {
                    this.symbols.Value.Add(symbol, style);
                    modifiedShape |= DrawableKind.Symbols;
                }
                return modifiedShape;
            }
            return modifiedShape;
        }

        /// <summary>
        /// Solids always land in indexedSolids, whatever the options contain.
        /// </summary>
        private DrawableKind AddSolid(ISolid solid, XnaShapeStyle style, XnaDrawableOptions options) {
            this.indexedSolids.Value.Add(solid, style, options);
            return DrawableKind.IndexedSolids;
        }

        /// <summary>
        /// Non-indexed counterpart of AddFaces: colored items go to faces and all others to
        /// facesUnicolored. AddTrianglesN does the same for the N collections.
        /// </summary>
        private DrawableKind AddTriangles(IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options) {
            if(options.CheckForColoredItems) {
                this.faces.Value.Add(containsTriangles, style, options);
                return DrawableKind.Faces;
            }
            else {
                this.facesUnicolored.Value.Add(containsTriangles, style, options);
                return DrawableKind.FacesUnicolored;
            }
        }

        private DrawableKind AddTrianglesN(IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options) {
            if(options.CheckForColoredItems) {
                this.facesN.Value.Add(containsTriangles, style, options);
                return DrawableKind.FacesN;
            }
            else {
                this.facesUnicoloredN.Value.Add(containsTriangles, style, options);
                return DrawableKind.FacesUnicoloredN;
            }
        }

        /// <summary>
        /// Collects the built-in collections whose flags are set, skipping any whose inner drawable
        /// has not been created yet. The HashSet keeps each collection once. External drawables and
        /// base items are never included.
        /// </summary>
        private IEnumerable<IXnaDrawables> GetModifiedDrawables(DrawableKind modifedShapesFlag) {
            var result = new HashSet<IXnaDrawables>();
            if((modifedShapesFlag & DrawableKind.Points) != 0 && this.points.IsValueCreated) {
                result.Add(this.points);
            }
            if((modifedShapesFlag & DrawableKind.Labels) != 0 && this.labels.IsValueCreated) {
                result.Add(this.labels);
            }
            if((modifedShapesFlag & DrawableKind.Symbols) != 0 && this.symbols.IsValueCreated) {
                result.Add(this.symbols);
            }
            if((modifedShapesFlag & DrawableKind.Curves) != 0 && this.curves.IsValueCreated) {
                result.Add(this.curves);
            }
            if((modifedShapesFlag & DrawableKind.CurveStrips) != 0 && this.curveStrips.IsValueCreated) {
                result.Add(this.curveStrips);
            }
            if((modifedShapesFlag & DrawableKind.CurvesEclusive) != 0 && this.curvesExclusive.IsValueCreated) {
                result.Add(this.curvesExclusive);
            }
            if((modifedShapesFlag & DrawableKind.CurvesUnicolored) != 0 && this.curvesUnicolored.IsValueCreated) {
                result.Add(this.curvesUnicolored);
            }
            if((modifedShapesFlag & DrawableKind.Faces) != 0 && this.faces.IsValueCreated) {
                result.Add(this.faces);
            }
            if((modifedShapesFlag & DrawableKind.FacesN) != 0 && this.facesN.IsValueCreated) {
                result.Add(this.facesN);
            }
            if((modifedShapesFlag & DrawableKind.FacesUnicolored) != 0 && this.facesUnicolored.IsValueCreated) {
                result.Add(this.facesUnicolored);
            }
            if((modifedShapesFlag & DrawableKind.FacesUnicoloredN) != 0 && this.facesUnicoloredN.IsValueCreated) {
                result.Add(this.facesUnicoloredN);
            }
            if((modifedShapesFlag & DrawableKind.IndexedFaces) != 0 && this.indexedFaces.IsValueCreated) {
                result.Add(this.indexedFaces);
            }
            if((modifedShapesFlag & DrawableKind.IndexedFacesN) != 0 && this.indexedFacesN.IsValueCreated) {
                result.Add(this.indexedFacesN);
            }
            if((modifedShapesFlag & DrawableKind.IndexedFacesUnicolored) != 0 && this.indexedFacesUnicolored.IsValueCreated) {
                result.Add(this.indexedFacesUnicolored);
            }
            if((modifedShapesFlag & DrawableKind.IndexedFacesUnicoloredN) != 0 && this.indexedFacesUnicoloredN.IsValueCreated) {
                result.Add(this.indexedFacesUnicoloredN);
            }
            if((modifedShapesFlag & DrawableKind.IndexedSolids) != 0 && this.indexedSolids.IsValueCreated) {
                result.Add(this.indexedSolids);
            }
            // Text is checked through the non-buffered texts wrapper but is selected in the same
            // way as the other collections.
            if((modifedShapesFlag & DrawableKind.Text) != 0 && this.texts.IsValueCreated) {
                result.Add(this.texts);
            }
            if((modifedShapesFlag & DrawableKind.Sprite) != 0 && this.sprites.IsValueCreated) {
                result.Add(this.sprites);
            }
            if((modifedShapesFlag & DrawableKind.ImageTiles) != 0 && this.imageTiles.IsValueCreated) {
                result.Add(this.imageTiles);
            }
            return result;
        }

        #endregion
    }
}
