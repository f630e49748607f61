/*
 * Provides typed accessors on ShapeManager that cast untyped object arguments to specific model
 * types and read one member, plus a nested class of small predicates, projections and empty event
 * handlers used for hit-testing, selection, layer, image, scan and change-tracking queries. Each
 * method in the nested class has a static delegate field with the same signature, such as
 * HandleShapesLoadedNoOp and ShapesLoadedNoOp, or IsSelectableShape and IsSelectableShapeFunc. The
 * nested methods keep no state of their own, so calls can happen in any order. The hit-testing
 * helpers turn IntersectionResult<StyledShape> hits into IntersectionResult values that carry the
 * hit shape's ObjectReference.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
	public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
	{
		/// <summary>
		/// Casts setups to ICollection&lt;GNSSInstrumentSetupEntity&gt; and returns Count. An
		/// argument of another type throws InvalidCastException, and null casts to a null
		/// collection, so reading Count throws NullReferenceException.
		/// </summary>
		internal static int GetSetupCount(object setups)
		{
			return ((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetupEntity>)setups).Count;
		}

		/// <summary>
		/// Returns the runtime type of value, not its declared type; null throws
		/// NullReferenceException.
		/// </summary>
		internal static System.Type GetObjectType(object value)
		{
			return value.GetType();
		}

		/// <summary>
		/// NLog names this logger after the class that declares the method calling
		/// GetCurrentClassLogger, which here is ShapeManager. The result is returned as object, so
		/// callers must cast it back to an NLog Logger.
		/// </summary>
		internal static object CreateLogger()
		{
			return NLog.LogManager.GetCurrentClassLogger();
		}

		/// <summary>
		/// The second argument must be a LayeredStyledShape, not just any StyledShape, or the cast
		/// throws before the view model is asked anything.
		/// </summary>
		internal static EntityVisibilityState IsShapeVisible(object viewModel, object shape)
		{
			return ((GraphicsViewModel)viewModel).IsShapeVisible((LayeredStyledShape)shape);
		}

		internal static object GetShape(object styledShape)
		{
			return ((Alrinor.Sprout.Geometry.StyledShape)styledShape).Shape;
		}

		/// <summary>
		/// LayerId comes back boxed as object, so callers must unbox or cast it to its real type.
		/// </summary>
		internal static object GetLayerId(object shape)
		{
			return ((LayeredStyledShape)shape).LayerId;
		}

		[Serializable]
		private sealed partial class CachedDelegates
		{
			/// <summary>
			/// The class declares no instance fields, so every method behaves the same on this
			/// shared object as on any other instance.
			/// </summary>
			public static readonly ShapeManager.CachedDelegates Instance = new ShapeManager.CachedDelegates();
			/// <summary>
			/// These six handler fields match the signatures of the six empty Handle...NoOp methods
			/// below.
			/// </summary>
			public static System.EventHandler<PointCloudLoadedEventArgs> PointCloudLoadedNoOp;
			public static System.EventHandler<ShapesClearedEventArgs> ShapesClearedNoOp;
			public static System.EventHandler<ShapesHighlightedEventArgs> ShapesHighlightedNoOp;
			public static System.EventHandler<ShapesLoadedEventArgs> ShapesLoadedNoOp;
			public static System.EventHandler<ShapesRefreshedEventArgs> ShapesRefreshedNoOp;
			public static System.EventHandler EventNoOp;
			/// <summary>
			/// From here on each Func or Predicate field has the exact signature of one method
			/// below, usually one with a matching name.
			/// </summary>
			public static System.Func<Alrinor.Sprout.Geometry.StyledShape, SelectionOptions, bool> IsSelectableShapeFunc;
			public static System.Func<LayeredStyledShape, bool> IsPersistentShapeFunc;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Model.IObjectReference> ShapeReferenceFunc;
			public static System.Func<Alrinor.Sprout.Model.IObjectReference, Alrinor.Sprout.Model.IObjectReference> ReferenceIdentityFunc;
			public static System.Func<Alrinor.Sprout.Model.IObjectReference, IntersectionResult> ReferenceToResultFunc;
			public static System.Func<Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape>, bool> IsRootTypeHitFunc;
			public static System.Func<Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape>, IntersectionResult> HitToResultFunc;
			public static System.Func<Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape>, bool> IsPointCloudPointHitFunc;
			public static System.Func<IntersectionResult, Alrinor.Sprout.Model.IObjectReference> ResultReferenceFunc;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.Contracts.IShape> ShapeFunc;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.Contracts.IShape> ShapeFunc2;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Model.IObjectReference> LayeredReferenceFunc;
			public static System.Func<System.Linq.IGrouping<Alrinor.Sprout.Model.IObjectReference, LayeredStyledShape>, System.Collections.Generic.IEnumerable<LayeredStyledShape>> FlattenGroupFunc;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.Contracts.IShape> ShapeFunc3;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Model.IObjectReference> LayeredReferenceFunc2;
			public static System.Func<System.Linq.IGrouping<Alrinor.Sprout.Model.IObjectReference, LayeredStyledShape>, System.Collections.Generic.IEnumerable<LayeredStyledShape>> FlattenGroupFunc2;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.Contracts.IShape> ShapeFunc4;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.AxisAlignedBox> BoundingBoxFunc;
			public static System.Func<LayeredStyledShape, Alrinor.Sprout.Geometry.AxisAlignedBox> BoundingBoxFunc2;
			public static System.Func<Alrinor.Sprout.Dom.Features.Layer, bool> IsSpecialLayerKindFunc;
			public static System.Func<Alrinor.Sprout.Model.IEntity, bool> IsDisplayableEntityFunc;
			public static System.Predicate<Alrinor.Sprout.Model.Identifyable> IsAbstractPointPredicate;
			public static System.Predicate<Alrinor.Sprout.Model.Identifyable> IsAbstractPointPredicate2;
			public static System.Predicate<Alrinor.Sprout.Model.Identifyable> IsAbstractPointPredicate3;
			/// <summary>
			/// CreateIdSetFunc, CreateIdSetFunc2 and CreateIdSetFunc3 take a string but their
			/// methods ignore it and build a new set. That shape fits a per-key factory, where only
			/// a set for a new key is wanted.
			/// </summary>
			public static System.Func<string, Alrinor.Sprout.Utility.Collections.StringIdSet> CreateIdSetFunc;
			public static System.Func<Alrinor.Sprout.Dom.Imaging.IImage, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity>> ImageOwnersFunc;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, Alrinor.Sprout.Model.IMetadataProvider> NewInstanceFunc;
			public static System.Func<Alrinor.Sprout.Dom.Features.Scan, bool> HasNoMvsResultFunc;
			public static System.Func<Alrinor.Sprout.Dom.Features.Scan, bool> HasSparseMvsResultFunc;
			public static System.Func<Alrinor.Sprout.Dom.Features.Scan, bool> HasDenseMvsResultFunc;
			public static System.Func<Alrinor.Sprout.Dom.Imaging.Panorama, Alrinor.Sprout.Dom.Imaging.IImage> PanoramaImageFunc;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, bool> IsTypedPropertyChangeFunc;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, bool> IsWatchedPropertyChangeFunc;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, bool> IsWatchedPropertyChangeFunc2;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, bool> IsWatchedPropertyChangeFunc3;
			public static System.Func<string, Alrinor.Sprout.Utility.Collections.StringIdSet> CreateIdSetFunc2;
			public static System.Func<System.Exception, bool> IsCancellationFunc;
			public static System.Func<Alrinor.Sprout.Dom.Imaging.Image, bool> IsUnorientedWgs84ImageFunc;
			public static System.Func<Alrinor.Sprout.Dom.TechnicalPoint, bool> HasSpecialPointRoleFunc;
			public static System.Func<Alrinor.Sprout.Model.DomainObjectDifference, Alrinor.Sprout.Model.IMetadataProvider> NewInstanceFunc2;
			public static System.Func<Alrinor.Sprout.Dom.GenericSettings, bool> IsPredefinedLayersFunc;
			public static System.Func<Alrinor.Sprout.Dom.Features.IPredefinedLayer, string> PredefinedLayerIdFunc;
			public static System.Func<Alrinor.Sprout.Windows.Components.Contracts.SelectedItem, bool> HasObjectReferenceFunc;
			public static System.Func<Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature> RoadFeatureFunc;
			public static System.Func<Alrinor.Sprout.Model.IObjectReference, bool> IsNotNullReferenceFunc;
			public static System.Func<Alrinor.Sprout.Dom.Imaging.Panorama, Alrinor.Sprout.Dom.Imaging.IImage> PanoramaImageFunc2;
			public static System.Func<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup, bool> HasEntityInstrumentSetupFunc;
			public static System.Func<Alrinor.Sprout.Dom.Imaging.IImageStation, System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Imaging.IImage>> StationImagesFunc;
			public static System.Func<string, Alrinor.Sprout.Utility.Collections.StringIdSet> CreateIdSetFunc3;
			public static System.Func<Alrinor.Sprout.Dom.Features.ILayer, bool> IsNotVirtualLayerFunc;
			public static System.Func<Alrinor.Sprout.Model.Identifyable, bool> IsNotLayerFunc;
			public static System.Func<Alrinor.Sprout.Dom.IDataSource, bool> DataSourceFilterFunc;

			/// <summary>
			/// Does nothing. While a handler like this is attached, the event's delegate is not
			/// null, so raising the event needs no null check.
			/// </summary>
			internal void HandlePointCloudLoadedNoOp(object sender, PointCloudLoadedEventArgs e)
			{
			}

			internal void HandleShapesClearedNoOp(object sender, ShapesClearedEventArgs e)
			{
			}

			internal void HandleShapesHighlightedNoOp(object sender, ShapesHighlightedEventArgs e)
			{
			}

			internal void HandleShapesLoadedNoOp(object sender, ShapesLoadedEventArgs e)
			{
			}

			internal void HandleShapesRefreshedNoOp(object sender, ShapesRefreshedEventArgs e)
			{
			}

			internal void HandleEventNoOp(object sender, System.EventArgs e)
			{
			}

			/// <summary>
			/// The checks run in order. Text and Sprite shapes are rejected first, even when
			/// IncludeImageTileFaces is set. An ImageTile is accepted when that option is on, even
			/// without an object reference. Any other shape counts only if it is a
			/// LayeredStyledShape with a non-null ObjectReference. For example, a plain StyledShape
			/// wrapping a line returns false.
			/// </summary>
			internal bool IsSelectableShape(Alrinor.Sprout.Geometry.StyledShape ss, SelectionOptions options)
			{
				if (ss.Shape is Alrinor.Sprout.Geometry.Shapes.Text || ss.Shape is Alrinor.Sprout.Geometry.Shapes.Sprite)
				{
					return false;
				}
				if (options.IncludeImageTileFaces && ss.Shape is Alrinor.Sprout.Geometry.Shapes.ImageTile)
				{
					return true;
				}
				// The as cast yields null for a StyledShape that is not layered, and that null
				// then makes the reference null, so the method returns false.
				LayeredStyledShape layeredStyledShape = ss as LayeredStyledShape;
				Alrinor.Sprout.Model.IObjectReference objectReference = layeredStyledShape != null ? layeredStyledShape.ObjectReference : null;
				return objectReference != null;
			}

			/// <summary>
			/// A shape with no reference counts as not persistent, and so does a shape whose
			/// reference is marked transient.
			/// </summary>
			internal bool IsPersistentShape(LayeredStyledShape s)
			{
				return s.ObjectReference != null && !s.ObjectReference.IsTransient;
			}

			internal Alrinor.Sprout.Model.IObjectReference SelectShapeReference(LayeredStyledShape s)
			{
				return s.ObjectReference;
			}

			/// <summary>
			/// Identity projection, which suits use as a key or element selector when references
			/// are grouped or deduplicated.
			/// </summary>
			internal Alrinor.Sprout.Model.IObjectReference SelectReference(Alrinor.Sprout.Model.IObjectReference er)
			{
				return er;
			}

			/// <summary>
			/// Builds a result from the reference alone, with no shape, primitive or ray distances.
			/// </summary>
			internal IntersectionResult CreateResultFromReference(Alrinor.Sprout.Model.IObjectReference er)
			{
				return new IntersectionResult(er);
			}

			/// <summary>
			/// Each &amp;&amp; short-circuits, so a non-layered item or a null reference returns
			/// false before RootType is read. A reference matches when its RootType is the type
			/// obtained through GetTypeFromHandle or a subtype of it.
			/// </summary>
			internal bool IsRootTypeHit(Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape> ir)
			{
				LayeredStyledShape layeredStyledShape = ir.Item as LayeredStyledShape;
				return layeredStyledShape != null && layeredStyledShape.ObjectReference != null && System.Type.GetTypeFromHandle(blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.roy98qFkqeNnJ(16777339)).IsAssignableFrom(layeredStyledShape.ObjectReference.RootType);
			}

			/// <summary>
			/// The hard cast throws InvalidCastException when the hit item is not a
			/// LayeredStyledShape. The shape, the hit primitive and both distances (along the ray
			/// and from the ray) are carried into the new result.
			/// </summary>
			internal IntersectionResult CreateResultFromHit(Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape> ir)
			{
				return new IntersectionResult(((LayeredStyledShape)ir.Item).ObjectReference, ir.Item.Shape, ir.Primitve, ir.DistanceOnRay, ir.DistanceToRay);
			}

			/// <summary>
			/// Matches a hit on a single point inside a point cloud. The parent must be a
			/// LayeredStyledShape whose shape contains a point cloud, and the hit item's shape must
			/// be an IPoint3. A null Parent fails the first is test, so Parent.Shape is never read
			/// on null.
			/// </summary>
			internal bool IsPointCloudPointHit(Alrinor.Sprout.Geometry.IntersectionResult<Alrinor.Sprout.Geometry.StyledShape> ir)
			{
				return ir.Parent is LayeredStyledShape && ir.Parent.Shape is Alrinor.Sprout.Geometry.Contracts.IContainsPointCloud && ir.Item.Shape is Alrinor.Sprout.Geometry.Contracts.IPoint3;
			}

			internal Alrinor.Sprout.Model.IObjectReference SelectResultReference(IntersectionResult ir)
			{
				return ir.Reference;
			}

			/// <summary>
			/// SelectShape through SelectShape4 are identical projections to Shape, and each backs
			/// its own field, from ShapeFunc to ShapeFunc4.
			/// </summary>
			internal Alrinor.Sprout.Geometry.Contracts.IShape SelectShape(LayeredStyledShape l)
			{
				return l.Shape;
			}

			internal Alrinor.Sprout.Geometry.Contracts.IShape SelectShape2(LayeredStyledShape l)
			{
				return l.Shape;
			}

			internal Alrinor.Sprout.Model.IObjectReference SelectLayeredReference(LayeredStyledShape lss)
			{
				return lss.ObjectReference;
			}

			/// <summary>
			/// An IGrouping is itself the sequence of its elements, so returning it unchanged lets
			/// a SelectMany flatten shapes grouped by reference back into one sequence in group
			/// order.
			/// </summary>
			internal System.Collections.Generic.IEnumerable<LayeredStyledShape> FlattenGroup(System.Linq.IGrouping<Alrinor.Sprout.Model.IObjectReference, LayeredStyledShape> g)
			{
				return g;
			}

			internal Alrinor.Sprout.Geometry.Contracts.IShape SelectShape3(LayeredStyledShape l)
			{
				return l.Shape;
			}

			internal Alrinor.Sprout.Model.IObjectReference SelectLayeredReference2(LayeredStyledShape lss)
			{
				return lss.ObjectReference;
			}

			internal System.Collections.Generic.IEnumerable<LayeredStyledShape> FlattenGroup2(System.Linq.IGrouping<Alrinor.Sprout.Model.IObjectReference, LayeredStyledShape> g)
			{
				return g;
			}

			internal Alrinor.Sprout.Geometry.Contracts.IShape SelectShape4(LayeredStyledShape lss)
			{
				return lss.Shape;
			}

			/// <summary>
			/// GetBoundingBox and GetBoundingBox2 are identical. Each throws NullReferenceException
			/// if the layered shape has no Shape.
			/// </summary>
			internal Alrinor.Sprout.Geometry.AxisAlignedBox GetBoundingBox(LayeredStyledShape lss)
			{
				return lss.Shape.GetBoundingBox();
			}

			internal Alrinor.Sprout.Geometry.AxisAlignedBox GetBoundingBox2(LayeredStyledShape lss)
			{
				return lss.Shape.GetBoundingBox();
			}

			/// <summary>
			/// True only for the single LayerKind value 2.
			/// </summary>
			internal bool IsSpecialLayerKind(Alrinor.Sprout.Dom.Features.Layer l)
			{
				return l.LayerKind == (Alrinor.Sprout.Dom.Features.LayerKind)2;
			}

			/// <summary>
			/// True when the entity implements any one of the fourteen listed interfaces. A null
			/// entity matches none of the is tests and returns false.
			/// </summary>
			internal bool IsDisplayableEntity(Alrinor.Sprout.Model.IEntity e)
			{
				return e is Alrinor.Sprout.Dom.Features.IFeature
					|| e is Alrinor.Sprout.Dom.IAbstractPoint
					|| e is Alrinor.Sprout.Dom.ITechnicalPoint
					|| e is Alrinor.Sprout.Dom.IMeasurement
					|| e is Alrinor.Sprout.Dom.Features.ILayer
					|| e is Alrinor.Sprout.Dom.Scanning.IScanGroup
					|| e is Alrinor.Sprout.Dom.ISetup
					|| e is Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication
					|| e is Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication
					|| e is Alrinor.Sprout.Dom.Gnss.IGNSSChain
					|| e is Alrinor.Sprout.Dom.Bim.IIfcModel
					|| e is Alrinor.Sprout.Dom.Infrastructure.IFacilityPart
					|| e is Alrinor.Sprout.Dom.Imaging.IImage
					|| e is Alrinor.Sprout.Dom.IApplication;
			}

			/// <summary>
			/// IsAbstractPoint, IsAbstractPoint2 and IsAbstractPoint3 give the same answer, and
			/// each backs its own Predicate field. Null returns false.
			/// </summary>
			internal bool IsAbstractPoint(Alrinor.Sprout.Model.Identifyable e)
			{
				return e is Alrinor.Sprout.Dom.IAbstractPoint;
			}

			internal bool IsAbstractPoint2(Alrinor.Sprout.Model.Identifyable e)
			{
				return e is Alrinor.Sprout.Dom.IAbstractPoint;
			}

			internal bool IsAbstractPoint3(Alrinor.Sprout.Model.Identifyable e)
			{
				return e is Alrinor.Sprout.Dom.IAbstractPoint;
			}

			/// <summary>
			/// The string argument is ignored; every call returns a new StringIdSet.
			/// </summary>
			internal Alrinor.Sprout.Utility.Collections.StringIdSet CreateIdSet(string s)
			{
				return new Alrinor.Sprout.Utility.Collections.StringIdSet();
			}

			internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Model.IEntity> GetImageOwners(Alrinor.Sprout.Dom.Imaging.IImage i)
			{
				return i.Owners;
			}

			internal Alrinor.Sprout.Model.IMetadataProvider GetNewInstance(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				return dod.NewInstance;
			}

			/// <summary>
			/// HasNoMvsResult, HasSparseMvsResult and HasDenseMvsResult split scans into three
			/// cases, and each scan matches exactly one. For example, a scan whose result is
			/// non-null with IsSparse true matches only HasSparseMvsResult.
			/// </summary>
			internal bool HasNoMvsResult(Alrinor.Sprout.Dom.Features.Scan s)
			{
				return s.MvsProcessingResult == null;
			}

			internal bool HasSparseMvsResult(Alrinor.Sprout.Dom.Features.Scan s)
			{
				// The result is read once into a local, so the null check and the IsSparse read
				// act on the same object.
				var result = s.MvsProcessingResult;
				return result != null && result.IsSparse;
			}

			internal bool HasDenseMvsResult(Alrinor.Sprout.Dom.Features.Scan s)
			{
				var result = s.MvsProcessingResult;
				return result != null && !result.IsSparse;
			}

			internal Alrinor.Sprout.Dom.Imaging.IImage GetPanoramaImage(Alrinor.Sprout.Dom.Imaging.Panorama p)
			{
				return p.Image;
			}

			/// <summary>
			/// True when the changed property's declared type is the type obtained through
			/// GetTypeFromHandle or a subtype of it, so properties typed as a derived type also
			/// count.
			/// </summary>
			internal bool IsTypedPropertyChange(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				return System.Type.GetTypeFromHandle(blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.roy98qFkqeNnJ(16777329)).IsAssignableFrom(dod.ModifiedProperty.Property.PropertyType);
			}

			internal bool IsWatchedPropertyChange(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				// Ordinal, case-sensitive comparison of the changed property's name against one
				// name string fetched at run time.
				return dod.ModifiedProperty.Property.Name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11096);
			}

			internal bool IsWatchedPropertyChange2(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				string name = dod.ModifiedProperty.Property.Name;
				// Matches either of two property names. The second name is the same one
				// IsWatchedPropertyChange3 also accepts.
				return name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11188) || name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11268);
			}

			internal bool IsWatchedPropertyChange3(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				string name = dod.ModifiedProperty.Property.Name;
				return name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11316) || name == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11268);
			}

			internal Alrinor.Sprout.Utility.Collections.StringIdSet CreateIdSet2(string a)
			{
				return new Alrinor.Sprout.Utility.Collections.StringIdSet();
			}

			/// <summary>
			/// OperationCanceledException also covers subclasses such as TaskCanceledException, so
			/// task cancellations are matched too.
			/// </summary>
			internal bool IsCancellation(System.Exception ce)
			{
				return ce is System.OperationCanceledException;
			}

			internal bool IsUnorientedWgs84Image(Alrinor.Sprout.Dom.Imaging.Image i)
			{
				// True only for images whose camera pose position is WGS84 and which are not
				// MVS-oriented. The position test runs first, and the orientation check is skipped
				// when it fails.
				return Alrinor.Sprout.Dom.PositionExtensions.IsWGS84(Alrinor.Sprout.Dom.ImageExtensions.CameraPosePosition(i))
					&& !Alrinor.Sprout.Dom.ImageExtensions.IsMVSOrientated(i);
			}

			internal bool HasSpecialPointRole(Alrinor.Sprout.Dom.TechnicalPoint tp)
			{
				// True only for the single PointRole value 10.
				return tp.PointRole == (Alrinor.Sprout.Dom.PointRole)10;
			}

			internal Alrinor.Sprout.Model.IMetadataProvider GetNewInstance2(Alrinor.Sprout.Model.DomainObjectDifference dod)
			{
				return dod.NewInstance;
			}

			internal bool IsPredefinedLayers(Alrinor.Sprout.Dom.GenericSettings s)
			{
				return Alrinor.Sprout.Dom.GenericSettingsExtensions.IsPredefinedLayers(s);
			}

			/// <summary>
			/// The cast throws InvalidCastException if the predefined layer's implementation is not
			/// an Identifyable.
			/// </summary>
			internal string GetPredefinedLayerId(Alrinor.Sprout.Dom.Features.IPredefinedLayer l)
			{
				return ((Alrinor.Sprout.Model.Identifyable)l).Id;
			}

			/// <summary>
			/// Selected items without an object reference are filtered out by this test.
			/// </summary>
			internal bool HasObjectReference(Alrinor.Sprout.Windows.Components.Contracts.SelectedItem item)
			{
				return item.ObjectReference != null;
			}

			internal Alrinor.Sprout.Dom.Features.IFeature GetRoadFeature(Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent c)
			{
				return c.Feature;
			}

			internal bool IsNotNullReference(Alrinor.Sprout.Model.IObjectReference r)
			{
				return r != null;
			}

			internal Alrinor.Sprout.Dom.Imaging.IImage GetPanoramaImage2(Alrinor.Sprout.Dom.Imaging.Panorama p)
			{
				return p.Image;
			}

			/// <summary>
			/// True when the setup's InstrumentSetup is an IEntity. A null InstrumentSetup returns
			/// false.
			/// </summary>
			internal bool HasEntityInstrumentSetup(Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup traverseSetup)
			{
				return traverseSetup.InstrumentSetup is Alrinor.Sprout.Model.IEntity;
			}

			/// <summary>
			/// Returns the station's image collection as is, which suits flattening images across
			/// stations with SelectMany.
			/// </summary>
			internal System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Imaging.IImage> GetStationImages(Alrinor.Sprout.Dom.Imaging.IImageStation imageStation)
			{
				return imageStation.Images;
			}

			internal Alrinor.Sprout.Utility.Collections.StringIdSet CreateIdSet3(string s)
			{
				return new Alrinor.Sprout.Utility.Collections.StringIdSet();
			}

			/// <summary>
			/// Negates LayerExtensions.IsVirtual, keeping only layers that are not virtual.
			/// </summary>
			internal bool IsNotVirtualLayer(Alrinor.Sprout.Dom.Features.ILayer l)
			{
				return !Alrinor.Sprout.Dom.LayerExtensions.IsVirtual(l);
			}

			/// <summary>
			/// Keeps every identifiable object except layers. Null is not an ILayer, so null
			/// returns true.
			/// </summary>
			internal bool IsNotLayer(Alrinor.Sprout.Model.Identifyable e)
			{
				return !(e is Alrinor.Sprout.Dom.Features.ILayer);
			}

			/// <summary>
			/// Returns the negation of oLwx0RvKTyHiTUOnl4j for the given data source.
			/// </summary>
			internal bool FilterDataSource(Alrinor.Sprout.Dom.IDataSource ds)
			{
				return !oLwx0RvKTyHiTUOnl4j(ds);
			}
		}
	}
}
