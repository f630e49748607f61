/*
 * Bundles the services and settings that shape handling needs, such as document context, query
 * cache, style, code and layer factories, providers and unit, infrastructure, adjustment and
 * imaging settings, behind a single context object. Each one is held as a delegate, so a property
 * read runs the delegate and yields whatever it returns at that moment. The factory methods build
 * a context from a document context, a project perspective or a global perspective. Project
 * contexts read everything from the perspective. Global contexts build their own code, layer and
 * style factories and use default settings.
 */
namespace Alrinor.Sprout.Interactivity
{
	using System;

	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Dom.Cache;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Cache;
	using Alrinor.Sprout.Workspace.Project;

	public sealed partial class ShapeManagerContext
	{
		#region Fields

		/// <summary>
		/// Shared placeholder context in which every service delegate is null, so those getters
		/// return null, while both axis-reversal delegates return false. Because it is a single
		/// static instance, setting SwapXY on it changes the value every holder of Empty sees.
		/// </summary>
		private static readonly ShapeManagerContext empty = new ShapeManagerContext(
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			() => false,
			() => false);

		/// <summary>
		/// Each service is stored as a delegate and not as a value, so a property read runs the
		/// delegate and reflects later changes in the source. For example, a project's current
		/// settings are read anew each time.
		/// </summary>
		private readonly Func<IAdjustmentSettings> adjustmentSettings;
		private readonly Func<CodeInfoFactory> codeInfoFactory;
		private readonly Func<IDocumentContext> documentContext;
		private readonly Func<IImagingSettings> imagingSettings;
		private readonly Func<IInfrastructureSettings> infrastructureSettings;
		private readonly Func<ILayerFactory> layerFactory;
		private readonly Func<LayerProvider> layerProvider;
		private readonly Func<OrdinateProvider> ordinateProvider;
		private readonly Func<PredefinedLayers> predefinedLayers;
		private readonly Func<PredefinedOverlays> predefinedOverlays;
		private readonly Func<QueryCache> queryCache;
		private readonly Func<bool> reverseEasting;
		private readonly Func<bool> reverseNorthing;
		private readonly Func<ShapeStyleFactory> shapeStyleFactory;
		private readonly Func<ITransformationSetProvider> transformationSetProvider;
		private readonly Func<IUnitSettings> unitSettings;
		/// <summary>
		/// The only mutable state; it starts as true and none of the factory methods here change
		/// it, so callers that need no swap must set it themselves.
		/// </summary>
		private bool swapXY = true;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ShapeManagerContext"/> class.
		/// </summary>
		public ShapeManagerContext(
			Func<IDocumentContext> documentContext,
			Func<QueryCache> queryCache,
			Func<ShapeStyleFactory> shapeStyleFactory,
			Func<CodeInfoFactory> codeInfoFactory,
			Func<ILayerFactory> layerFactory,
			Func<LayerProvider> layerProvider,
			Func<OrdinateProvider> ordinateProvider,
			Func<ITransformationSetProvider> transformationSetProvider,
			Func<PredefinedLayers> predefinedLayers,
			Func<PredefinedOverlays> predefinedOverlays,
			Func<IUnitSettings> unitSettings,
			Func<IInfrastructureSettings> infrastructureSettings,
			Func<IAdjustmentSettings> adjustmentSettings,
			Func<IImagingSettings> imagingSettings,
			Func<bool> reverseEasting,
			Func<bool> reverseNorthing)
		{
			// The arguments are stored without any null check. The nullable-aware getters turn a
			// null delegate into a null result.
			this.documentContext = documentContext;
			this.queryCache = queryCache;
			this.shapeStyleFactory = shapeStyleFactory;
			this.codeInfoFactory = codeInfoFactory;
			this.layerFactory = layerFactory;
			this.ordinateProvider = ordinateProvider;
			this.transformationSetProvider = transformationSetProvider;
			this.predefinedLayers = predefinedLayers;
			this.predefinedOverlays = predefinedOverlays;
			this.layerProvider = layerProvider;
			this.unitSettings = unitSettings;
			this.infrastructureSettings = infrastructureSettings;
			this.adjustmentSettings = adjustmentSettings;
			this.imagingSettings = imagingSettings;
			this.reverseEasting = reverseEasting;
			this.reverseNorthing = reverseNorthing;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets an empty context.
		/// </summary>
		/// <value>The empty.</value>
		public static ShapeManagerContext Empty
		{
			// The same instance is returned on every call, which is what lets IsEmpty test by
			// reference.
			get { return empty; }
		}
		
		/// <summary>
		/// Gets the adjustment settings.
		/// </summary>
		/// <value>The adjustment settings.</value>
		public IAdjustmentSettings AdjustmentSettings
		{
			// The getters from here on share one pattern: a null delegate gives null, and
			// otherwise the delegate is invoked on each read, so the result may differ between
			// reads.
			get { return this.adjustmentSettings == null ? null : this.adjustmentSettings(); }
		}

		/// <summary>
		/// Gets the code info factory.
		/// </summary>
		/// <value>The code info factory.</value>
		public CodeInfoFactory CodeInfoFactory
		{
			get { return this.codeInfoFactory == null ? null : this.codeInfoFactory(); }
		}

		/// <summary>
		/// Gets the document context.
		/// </summary>
		/// <value>The document context.</value>
		public IDocumentContext DocumentContext
		{
			get { return this.documentContext == null ? null : this.documentContext(); }
		}

		/// <summary>
		/// Gets the imaging settings.
		/// </summary>
		/// <value>The imaging settings.</value>
		public IImagingSettings ImagingSettings
		{
			get { return this.imagingSettings == null ? null : this.imagingSettings(); }
		}

		/// <summary>
		/// Gets the infrastructure settings.
		/// </summary>
		/// <value>The infrastructure settings.</value>
		public IInfrastructureSettings InfrastructureSettings
		{
			get { return this.infrastructureSettings == null ? null : this.infrastructureSettings(); }
		}

		/// <summary>
		/// Gets a value indicating whether the context is empty.
		/// </summary>
		/// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
		public bool IsEmpty
		{
			// This is a reference comparison with the shared instance, so a separately constructed
			// context whose delegates are all null still reports false.
			get { return this == ShapeManagerContext.Empty; }
		}

		/// <summary>
		/// Gets the layer factory.
		/// </summary>
		/// <value>The layer factory.</value>
		public ILayerFactory LayerFactory
		{
			get { return this.layerFactory == null ? null : this.layerFactory(); }
		}

		/// <summary>
		/// Gets the layer provider.
		/// </summary>
		/// <value>The layer provider.</value>
		public LayerProvider LayerProvider
		{
			get { return this.layerProvider == null ? null : this.layerProvider(); }
		}

		/// <summary>
		/// Gets the ordinate provider.
		/// </summary>
		/// <value>The ordinate provider.</value>
		public OrdinateProvider OrdinateProvider
		{
			get { return this.ordinateProvider == null ? null : this.ordinateProvider(); }
		}

		/// <summary>
		/// Gets the predefined layers.
		/// </summary>
		/// <value>The predefined layers.</value>
		public PredefinedLayers PredefinedLayers
		{
			get { return this.predefinedLayers == null ? null : this.predefinedLayers(); }
		}

		/// <summary>
		/// Gets the predefined overlays.
		/// </summary>
		/// <value>The predefined overlays.</value>
		public PredefinedOverlays PredefinedOverlays
		{
			get { return this.predefinedOverlays == null ? null : this.predefinedOverlays(); }
		}

		/// <summary>
		/// Gets the query cache.
		/// </summary>
		/// <value>The query cache.</value>
		public QueryCache QueryCache
		{
			get { return this.queryCache == null ? null : this.queryCache(); }
		}

		/// <summary>
		/// Gets the reverse easting setting.
		/// </summary>
		/// <value>The reverse easting.</value>
		public bool ReverseEasting
		{
			// Unlike the service getters, this getter and ReverseNorthing invoke the delegate
			// directly with no null test. Every context built in this file supplies one, and
			// Empty's returns false.
			get { return this.reverseEasting(); }
		}

		/// <summary>
		/// Gets the reverse northing setting.
		/// </summary>
		/// <value>The reverse northing.</value>
		public bool ReverseNorthing
		{
			get { return this.reverseNorthing(); }
		}

		/// <summary>
		/// Gets the shape style factory.
		/// </summary>
		/// <value>The shape style factory.</value>
		public ShapeStyleFactory ShapeStyleFactory
		{
			get { return this.shapeStyleFactory == null ? null : this.shapeStyleFactory(); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether coordinates should be swap.
		/// </summary>
		/// <value><c>true</c> if coordinates should be swap; otherwise, <c>false</c>.</value>
		public bool SwapXY
		{
			get { return this.swapXY; }
			// A plain stored flag, independent of the delegates and of the perspective the context
			// was built from.
			set { this.swapXY = value; }
		}

		/// <summary>
		/// Gets the transformation set provider.
		/// </summary>
		/// <value>The transformation set provider.</value>
		public ITransformationSetProvider TransformationSetProvider
		{
			get { return this.transformationSetProvider == null ? null : this.transformationSetProvider(); }
		}

		/// <summary>
		/// Gets the unit settings.
		/// </summary>
		/// <value>The unit settings.</value>
		public IUnitSettings UnitSettings
		{
			get { return this.unitSettings == null ? null : this.unitSettings(); }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Dispatches on the runtime type of the document context's perspective, testing for a
		/// project perspective before a global one. Any other perspective type ends in
		/// NotSupportedException.
		/// </summary>
		public static ShapeManagerContext FromDocumentContext(IDocumentContext documentContext)
		{
			var projectPerspective = documentContext.Perspective as ProjectPerspective;
			if (projectPerspective != null)
			{
				return FromProject(projectPerspective, documentContext);
			}

			var globalPerspective = documentContext.Perspective as GlobalPerspective;
			if (globalPerspective != null)
			{
				return FromGlobal(globalPerspective, documentContext);
			}

			throw new NotSupportedException();
		}

		/// <summary>
		/// Resolves the document-context manager from the current service provider and asks it for
		/// the global document context keyed by the catalog's Id. It then hands off to the private
		/// overload, which the two-argument call selects.
		/// </summary>
		public static ShapeManagerContext FromGlobal(GlobalPerspective globalPerspective)
		{
			var documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
			var documentContext = documentContextManager.GetGlobalDocumentContext(globalPerspective.Catalog.Id);

			return FromGlobal(globalPerspective, documentContext);
		}

		/// <summary>
		/// The document context is resolved once, here, and captured by the first delegate, so
		/// later reads always return that same object. The other delegates read the perspective's
		/// properties on each access. This builds the same context as the private FromProject
		/// overload, but resolves the document context from the perspective itself.
		/// </summary>
		public static ShapeManagerContext FromProject(ProjectPerspective projectPerspective)
		{
			var documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
			var documentContext = documentContextManager.GetProjectDocumentContext(projectPerspective);

			return new ShapeManagerContext(
				() => documentContext,
				() => projectPerspective.QueryCache,
				() => projectPerspective.ShapeStyleFactory,
				() => projectPerspective.CodeInfoFactory,
				() => projectPerspective.LayerFactory,
				() => projectPerspective.LayerProvider,
				() => projectPerspective.OrdinateProvider,
				() => projectPerspective.TransformationSetProvider,
				() => projectPerspective.PredefinedLayers,
				() => projectPerspective.PredefinedOverlays,
				() => projectPerspective.ProjectSettings.Current.UnitSettings,
				() => projectPerspective.InfrastructureSettings.Current,
				() => projectPerspective.AdjustmentSettings.Current,
				() => projectPerspective.ImagingSettings.Current,
				() => projectPerspective.ProjectSettings.Current.ReverseEastAxis,
				() => projectPerspective.ProjectSettings.Current.ReverseNorthAxis);
		}

		/// <summary>
		/// Both parameters are typed object. The perspective is cast at once, so a wrong type fails
		/// here with InvalidCastException, while the document context is cast only when
		/// DocumentContext is read.
		/// </summary>
		private static ShapeManagerContext FromGlobal(object globalPerspective, object documentContext)
		{
			var globalPerspective1 = (GlobalPerspective)globalPerspective;

			// Each invocation creates a new factory over a new lookup table, so nothing is cached
			// between reads.
			Func<CodeInfoFactory> codeInfoFactory =
				() => new CodeInfoFactory(new CodeLookupTable());

			Func<PredefinedLayers> predefinedLayers =
				() => new PredefinedLayers();

			Func<PredefinedOverlays> predefinedOverlays =
				() => PredefinedOverlays.Default;

			// Because it calls the other delegates rather than holding their results, every read
			// of LayerFactory builds a fresh CodeInfoFactory and PredefinedLayers. A LayerFactory
			// result passes as ILayerFactory through delegate covariance.
			Func<LayerFactory> layerFactory =
				() => new LayerFactory(codeInfoFactory(), predefinedLayers());

			// One read of ShapeStyleFactory creates two CodeInfoFactory instances, one directly
			// and one inside the LayerFactory it builds, plus one PredefinedLayers and one
			// LayerFactory.
			Func<ShapeStyleFactory> shapeStyleFactory =
				() => new ShapeStyleFactory(codeInfoFactory(), layerFactory());

			// The query cache and catalog come from the global perspective at call time. The
			// predefined layers and overlays are obtained anew through their delegates.
			Func<LayerProvider> layerProvider =
				() => new LayerProvider(globalPerspective1.QueryCache, globalPerspective1.Catalog, predefinedLayers(), predefinedOverlays());

			// Units come from the perspective's current user settings. Infrastructure, adjustment
			// and imaging settings and both axis-reversal flags come from static defaults, not
			// from any project.
			return new ShapeManagerContext(
				() => (IDocumentContext)documentContext,
				() => globalPerspective1.QueryCache,
				shapeStyleFactory,
				codeInfoFactory,
				layerFactory,
				layerProvider,
				() => globalPerspective1.OrdinateProvider,
				() => globalPerspective1.TransformationSetProvider,
				predefinedLayers,
				predefinedOverlays,
				() => globalPerspective1.UserSettings.Current.UnitSettings,
				() => Alrinor.Sprout.Dom.Persistence.Settings.InfrastructureSettings.Default,
				() => Alrinor.Sprout.Dom.Persistence.Settings.AdjustmentSettings.Default,
				() => Alrinor.Sprout.Dom.Persistence.Settings.ImagingSettings.Default,
				() => ProjectSettings.Default.ReverseEastAxis,
				() => ProjectSettings.Default.ReverseNorthAxis);
		}

		/// <summary>
		/// Every service is read from the project perspective on each access. Settings come through
		/// the Current value of the perspective's settings holders, so a change to the current
		/// project settings shows on the next property read. The perspective cast happens
		/// immediately, and the document-context cast is deferred until DocumentContext is read.
		/// </summary>
		private static ShapeManagerContext FromProject(object projectPerspective, object documentContext)
		{
			var projectPerspective1 = (ProjectPerspective)projectPerspective;
			return new ShapeManagerContext(
				() => (IDocumentContext)documentContext,
				() => projectPerspective1.QueryCache,
				() => projectPerspective1.ShapeStyleFactory,
				() => projectPerspective1.CodeInfoFactory,
				() => projectPerspective1.LayerFactory,
				() => projectPerspective1.LayerProvider,
				() => projectPerspective1.OrdinateProvider,
				() => projectPerspective1.TransformationSetProvider,
				() => projectPerspective1.PredefinedLayers,
				() => projectPerspective1.PredefinedOverlays,
				() => projectPerspective1.ProjectSettings.Current.UnitSettings,
				() => projectPerspective1.InfrastructureSettings.Current,
				() => projectPerspective1.AdjustmentSettings.Current,
				() => projectPerspective1.ImagingSettings.Current,
				() => projectPerspective1.ProjectSettings.Current.ReverseEastAxis,
				() => projectPerspective1.ProjectSettings.Current.ReverseNorthAxis);
		}
		#endregion // Methods
	}
}
