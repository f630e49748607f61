/*
 * Lets the user set how a block is scaled for a code grid: a numeric attribute or none, a scaling
 * mode, a linear unit and a default scaling factor. OnActivate copies the grid's current settings
 * into the dialog and lists the Int and Real attributes. It then draws the block in the viewport
 * with a red, double-arrowed reference line, and that line's length becomes the reference
 * distance. Changing the scaling mode redraws the block and measures again. Accept writes every
 * setting back to the code grid and to the first block reference's attribute transformations.
 * LoadBlock uses the viewport captured in OnViewAttached whenever the block has a composite shape,
 * so a view implementing IContainsGeometryViewPort must be attached by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Coding.Views;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using LineSegment = Alrinor.Sprout.Geometry.Shapes.LineSegment;
using Label = Alrinor.Sprout.Geometry.Shapes.Label;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public class EditBlockScalingViewModel : Screen
    {
        #region Inner Types

        /// <summary>
        /// Wraps a numeric code attribute for the selection list, or stands for the "no attribute"
        /// choice when it holds no grid view model.
        /// </summary>
        public sealed class AttributeViewModel
        {
            #region Fields

            /// <summary>
            /// Shared sentinel that OnActivate puts at index 0 of every attribute list.
            /// </summary>
            public static readonly AttributeViewModel None;
            private static readonly string NoneAttributeName;
            private readonly CodeAttributeGridViewModel gridViewModel;
            private readonly string name;

            #endregion

            #region Constructors

            /// <summary>
            /// NoneAttributeName must be assigned before None is built, because the private
            /// constructor reads it; swapping the two lines would give None a null name.
            /// </summary>
            static AttributeViewModel()
            {
                NoneAttributeName = Properties.Resources.EditBlockScalingViewModel_NoneAttributeName;
                None = new AttributeViewModel();
            }

            /// <summary>
            /// The name is copied once here, so a later rename of the grid attribute is not
            /// reflected.
            /// </summary>
            public AttributeViewModel( CodeAttributeGridViewModel viewModel )
            {
                gridViewModel = viewModel;
                name = viewModel.Name;
            }

            private AttributeViewModel()
            {
                name = NoneAttributeName;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Only the sentinel lacks a grid view model, since the public constructor dereferences
            /// its argument and fails on null.
            /// </summary>
            public bool IsNoneAttribute
            {
                get { return gridViewModel == null; }
            }

            public string Name
            {
                get { return name; }
            }

            #endregion
        }

        #endregion

        #region Fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly CodeGridViewModel codeGridViewModel;
        private readonly IDocumentContext documentContext;
        /// <summary>
        /// Length of the reference line drawn by LoadBlock, in the block's own coordinates; null
        /// when the block could not be loaded or the mode has no reference line, and Accept then
        /// refuses to save.
        /// </summary>
        private double? referenceDistance;
        private double defaultScaling;
        private AttributeViewModel selectedAttribute;
        /// <summary>
        /// Set in OnViewAttached, and null when the view does not implement
        /// IContainsGeometryViewPort.
        /// </summary>
        private XnaGeometryViewport viewport;
        private List<AttributeViewModel> attributes;
        private readonly EnumViewModel linearUnit;
        private readonly EnumViewModel scalingMode;
        private bool hasCodeAttributes;
        private bool hasDefaultValueError;

        #endregion

        #region Constructors

        /// <summary>
        /// documentContext may be null; ContextLinearUnitPrecision then falls back to the user
        /// settings.
        /// </summary>
        public EditBlockScalingViewModel( CodeGridViewModel codeGreGridViewModel, IDocumentContext documentContext )
        {
            if( codeGreGridViewModel == null )
                throw new ArgumentNullException( "codeGreGridViewModel" );

            codeGridViewModel = codeGreGridViewModel;
            this.documentContext = documentContext;

            // Both enum view models start from the grid's stored values; the unit list shows only
            // the units that FilterLinearUnits accepts.
            linearUnit = new EnumViewModel( typeof(LinearUnit), codeGridViewModel.BlockScalingUnit, displayPredicate: FilterLinearUnits );
            scalingMode = new EnumViewModel( typeof(BlockScalingMode), codeGridViewModel.BlockScalingMode );
        }

        #endregion

        #region Properties

        public List<AttributeViewModel> Attributes
        {
            get { return attributes; }
            private set { attributes = value; }
        }

        /// <summary>
        /// False both when nothing is selected and when the "none" sentinel is selected.
        /// </summary>
        public bool IsAttributeSelected
        {
            get
            {
                if( SelectedAttribute != null && SelectedAttribute.IsNoneAttribute == false )
                    return true;
                return false;
            }
        }

        public double DefaultScaling
        {
            get { return defaultScaling; }
            set
            {
                // Values within the MathPrecision tolerance of the current one count as unchanged
                // and are neither stored nor notified.
                if( MathPrecision.AlmostEqual( value, defaultScaling ) == false )
                {
                    defaultScaling = value;
                    NotifyOfPropertyChange( "DefaultScaling" );
                }
            }
        }

        public LinearUnit SelectedLinearUnit
        {
            get { return (LinearUnit)LinearUnit.Value; }
        }

        public int ContextLinearUnitPrecision
        {
            get
            {
                var context = documentContext;
                if( context == null )
                    return UserSettings.Default.UnitSettings.DistanceUnitPrecision;
                return context.UnitSettings.Current.DistanceUnitPrecision;
            }
        }

        public EnumViewModel LinearUnit
        {
            get { return linearUnit; }
        }

        public EnumViewModel ScalingMode
        {
            get { return scalingMode; }
        }

        public bool HasCodeAttributes
        {
            get { return hasCodeAttributes; }
            private set { hasCodeAttributes = value; }
        }

        /// <summary>
        /// The setter raises no change notification; CanAccept and Accept read the flag only when
        /// they are evaluated.
        /// </summary>
        public bool HasDefaultValueError
        {
            get { return hasDefaultValueError; }
            set { hasDefaultValueError = value; }
        }

        public bool CanAccept
        {
            get { return !HasDefaultValueError; }
        }

        public AttributeViewModel SelectedAttribute
        {
            get { return selectedAttribute; }
            set
            {
                // IsAttributeSelected derives from SelectedAttribute, so it is notified here as
                // well.
                selectedAttribute = value;
                NotifyOfPropertyChange( "SelectedAttribute" );
                NotifyOfPropertyChange( "IsAttributeSelected" );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns without changes when the default value is invalid, and logs an error when no
        /// reference distance was measured.
        /// </summary>
        public void Accept()
        {
            if( HasDefaultValueError )
                return;

            if( referenceDistance.HasValue == false )
            {
                Logger.Error( Properties.Resources.EditBlockScalingViewModel_AcceptError );
                return;
            }

            // The "none" choice is stored as a null attribute name.
            codeGridViewModel.BlockScalingAttribute = IsAttributeSelected ? SelectedAttribute.Name : null;
            codeGridViewModel.BlockScalingMode = (BlockScalingMode)ScalingMode.Value;
            codeGridViewModel.DefaultBlockScaling = defaultScaling;
            codeGridViewModel.BlockScalingUnit = (LinearUnit)LinearUnit.Value;
            codeGridViewModel.BlockScalingReferenceLength = referenceDistance.Value;

            // Only the first block reference gets the transformations; with no references, only
            // the grid settings change.
            var blockReference = codeGridViewModel.CodeViewModel.BlockReferences.FirstOrDefault();
            if( blockReference == null )
                return;

            var transformations = blockReference.AttributeTransformations;
            if( transformations == null )
            {
                // Creates and assigns a new transformation set when the reference has none yet.
                transformations = SproutDomainViewModel.TryBox<IBlockAttributeTransformations>( new BlockAttributeTransformations() );
                blockReference.AttributeTransformations = transformations;
            }

            transformations.ScalingMode = codeGridViewModel.BlockScalingMode;
            // The same attribute drives all three axes, and each of the two vectors below is built
            // from its single grid value.
            transformations.ScalingAttributeX = codeGridViewModel.BlockScalingAttribute;
            transformations.ScalingAttributeY = codeGridViewModel.BlockScalingAttribute;
            transformations.ScalingAttributeZ = codeGridViewModel.BlockScalingAttribute;
            transformations.DefaultScaling = new Vector3D( codeGridViewModel.DefaultBlockScaling );
            transformations.ScalingReferenceLength = new Vector3D( codeGridViewModel.BlockScalingReferenceLength );
            transformations.DistanceUnit = codeGridViewModel.BlockScalingUnit;
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            ScalingMode.Value = codeGridViewModel.BlockScalingMode;
            LinearUnit.Value = codeGridViewModel.BlockScalingUnit;

            // Keeps only Int and Real attributes; for example, attributes A (Int), B (Text) and C
            // (Real) give the list [None, A, C] once the sentinel is inserted.
            Attributes = codeGridViewModel.Attributes
                                          .Where( a => a.AttributeType == CodeAttributeType.Int || a.AttributeType == CodeAttributeType.Real )
                                          .Select( a => new AttributeViewModel( a ) )
                                          .ToList();

            Attributes.Insert( 0, AttributeViewModel.None );

            // Reselects the saved attribute by name and falls back to the sentinel at index 0 when
            // nothing matches, such as when the saved name is null or no longer numeric.
            SelectedAttribute = Attributes.FirstOrDefault( a => String.Equals( a.Name, codeGridViewModel.BlockScalingAttribute ) ) ?? Attributes.First();

            // The sentinel is always present, so a count above one means at least one real numeric
            // attribute exists.
            HasCodeAttributes = Attributes.Count > 1;

            // Subscribed only after the mode value is set above, so that assignment does not
            // trigger a reload; OnDeactivate removes the handler, which keeps repeated activations
            // balanced.
            ScalingMode.PropertyChanged += OnScalingModeChanged;

            // An undefined unit is replaced by the default project template's distance unit, or by
            // ProjectSettingsTemplate.Default's unit when no template loads.
            if( codeGridViewModel.BlockScalingUnit == Alrinor.Sprout.Math.Units.LinearUnit.Undefined )
            {
                var projectSettings = ProjectSettingsTemplateManager.Instance.LoadDefaultTemplate() ?? ProjectSettingsTemplate.Default;
                LinearUnit.Value = projectSettings.ProjectSettings.UnitSettings.DistanceUnit; // Default project units.
            }

            // The cast fails with InvalidCastException when the grid's block is not a
            // BlockGridViewModel.
            var blockGridViewModel = (BlockGridViewModel)codeGridViewModel.Block;
            referenceDistance = LoadBlock( blockGridViewModel.Block, (BlockScalingMode)ScalingMode.Value );

            // Writes the field directly and skips notification; the Refresh call below notifies
            // every property at once.
            defaultScaling = codeGridViewModel.DefaultBlockScaling;

            Refresh();
        }

        protected override void OnDeactivate( bool close )
        {
            // Detached before the base deactivation so that no mode change reloads the block while
            // closing.
            ScalingMode.PropertyChanged -= OnScalingModeChanged;
            base.OnDeactivate( close );
        }

        protected override void OnViewAttached( object view, object context )
        {
            base.OnViewAttached( view, context );
            var container = view as IContainsGeometryViewPort;
            viewport = container == null ? null : container.Viewport;
        }

        /// <summary>
        /// Only Automatic, Meter, Centimeter and Millimeter are offered; Undefined and every other
        /// unit are hidden.
        /// </summary>
        private static bool FilterLinearUnits( object arg )
        {
            var unit = (LinearUnit)arg;
            switch( unit )
            {
                case Alrinor.Sprout.Math.Units.LinearUnit.Automatic:
                    return true;
                case Alrinor.Sprout.Math.Units.LinearUnit.Meter:
                case Alrinor.Sprout.Math.Units.LinearUnit.Centimeter:
                case Alrinor.Sprout.Math.Units.LinearUnit.Millimeter:
                    return true;
                case Alrinor.Sprout.Math.Units.LinearUnit.Undefined:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds two arrowheads, one at each end, in the XY plane with Z set to 0. For start
        /// a=(0,0), end b=(10,0) and length 1: c=(-1,0), d=(9,0), e=(1,0), f=(0,-1); the strokes
        /// run from b to (9,-1) and (9,1), and from a to (1,-1) and (1,1).
        /// </summary>
        private static IEnumerable<IShape> GetArrowShapes( object segment, double arrowLength )
        {
            var lineSegment = (LineSegment)segment;

            var a = lineSegment.Start.ToVector2();
            var b = lineSegment.End.ToVector2();
            var c = a - b;
            c.Normalize();

            var d = b + arrowLength * c;
            var e = a - arrowLength * c;

            var f = new Vector2D( -c.Y, c.X );

            var g = d + arrowLength * f;
            var h = d - arrowLength * f;
            var i = e + arrowLength * f;
            var j = e - arrowLength * f;

            yield return new LineSegment( new Vector3D( b, 0 ), new Vector3D( g, 0 ), DimensionKind.XYZ );
            yield return new LineSegment( new Vector3D( b, 0 ), new Vector3D( h, 0 ), DimensionKind.XYZ );
            yield return new LineSegment( new Vector3D( a, 0 ), new Vector3D( i, 0 ), DimensionKind.XYZ );
            yield return new LineSegment( new Vector3D( a, 0 ), new Vector3D( j, 0 ), DimensionKind.XYZ );
        }

        /// <summary>
        /// Scans the start and end points of every segment and returns the one with the largest
        /// squared distance from the reference, which avoids square roots. The minimum start value
        /// lets the first endpoint win even at distance zero, ties keep the earlier point, and an
        /// empty collection returns the reference point itself.
        /// </summary>
        private static IPoint2 GetFurthestPoint2D( object reference, ICollection<LineSegment> lineSegments )
        {
            var referenceVector = ( (IPoint2)reference ).ToVector2();

            var maxVector = referenceVector;
            var maxDistance = double.MinValue;

            foreach( var vector in lineSegments.Select( l => l.Start ).Concat( lineSegments.Select( l => l.End ) ).Select( p => p.ToVector2() ) )
            {
                var distanceSquared = Vector2D.DistanceSquared( vector, referenceVector );

                if( distanceSquared > maxDistance )
                {
                    maxDistance = distanceSquared;
                    maxVector = vector;
                }
            }

            return new Point2( maxVector );
        }

        private double? LoadBlock( IBlock block, BlockScalingMode scalingMode )
        {
            // Only composite shapes are supported; any other shape is logged and gives null
            // without touching the viewport.
            var compositeShape = block?.Shape as CompositeShape;
            if( compositeShape == null )
            {
                Logger.Error( "Cannot load block for block scaling from shape of type '{0}'.", block?.Shape?.GetType() );
                return null;
            }

            // Clears the layers from any earlier load, so a mode change redraws from scratch.
            viewport.Clear();

            // Displayed shapes.
            var lineSegments = new List<LineSegment>();
            // Labels are excluded from both drawing and measuring.
            var styledShapes = compositeShape.GetStyledShapes().WhereNot( s => s.Shape is Label ).ToList();

            foreach( var styledShape in styledShapes )
            {
                var face = styledShape.Shape as IFace;
                var lineSegmentContainer = styledShape.Shape as IContainsLineSegments;

                // Shapes that expose line segments are used directly, and faces contribute their
                // boundary segments; any other shape is drawn but ignored for the bounding box and
                // the reference line.
                if( lineSegmentContainer != null )
                    lineSegments.AddRange( lineSegmentContainer.GetLineSegments() );
                else if( face != null )
                    lineSegments.AddRange( face.GetBoundaries().SelectMany( b => b.GetLineSegments() ) );
            }

            // Draw block as is.
            var currentBoundingBox = AxisAlignedBox.UndefinedBox;
            // The bounding box comes from the collected segments alone and stays undefined when
            // there are none.
            foreach( var lineSegment in lineSegments )
                lineSegment.ExtendBoundingBox( ref currentBoundingBox );

            // The camera box is the bounding box after the draw transformation, and ZoomAll with
            // 0.97 leaves a small margin around the block.
            viewport.Model.DrawTransformation = XnaDrawTransformation.CreateFromBoundingBox( currentBoundingBox );

            var box = currentBoundingBox;
            viewport.Model.DrawTransformation.Apply( ref box );
            viewport.Camera.BoundingBox = box.AsBoundingBox();
            viewport.Camera.CameraMode = CameraMode.View2D;
            viewport.Camera.ZoomAll(0.97f);

            // The block layer sits at order 0 below the arrow layer, which draws on top at order
            // 10000.
            var blockAsIsLayer = viewport.Model.CreateAndBindLayer();
            blockAsIsLayer.DrawOnTop = false;
            blockAsIsLayer.DrawOrder = 0;
            foreach( var styledShape in styledShapes )
                blockAsIsLayer.AddShape( styledShape );

            // Draw arrow for reference length.
            var p = currentBoundingBox.Center;
            var furthest = GetFurthestPoint2D( new Point3( p, DimensionKind.XYZ ), lineSegments );
            LineSegment xAxis;

            // Uniform mode measures from the box centre to the furthest endpoint, while X-only
            // mode measures from that endpoint to the endpoint furthest from it. For a square from
            // (0,0) to (10,10), the uniform length is about 7.07 and the X-only length about
            // 14.14. Other modes return null after the block layer is already drawn, and the
            // viewport is not frozen.
            if( scalingMode == BlockScalingMode.XyzUniformScaling )
                xAxis = new LineSegment( new Point3( p, DimensionKind.XYZ ), new Point3( furthest ), DimensionKind.XYZ );
            else if( scalingMode == BlockScalingMode.XOnlyScaling )
            {
                IPoint2 furthestY = GetFurthestPoint2D( new Point3( furthest ), lineSegments );
                xAxis = new LineSegment( new Point3( furthest ), new Point3( furthestY ), DimensionKind.XYZ );
            }
            else
                return null;

            var xAxisStyle = new XnaShapeStyle
            {
                VertexColor = SharpDX.Color.Red,
                LineThickness = 2,
            };

            // The length is measured before the draw transformation, so it is in the block's own
            // units.
            var referenceLength = xAxis.GetLength();
            var boxSize = new Vector2D( currentBoundingBox.Max.X - currentBoundingBox.Min.X, currentBoundingBox.Max.Y - currentBoundingBox.Min.Y );
            // Arrowheads are 3.5% of the XY box diagonal; a 30 by 40 box gives a diagonal of 50
            // and heads 1.75 long.
            var arrowLength = 0.035 * boxSize.Length();
            var arrows = GetArrowShapes( xAxis, arrowLength );
            var xAxisLayer = viewport.Model.CreateAndBindLayer();
            xAxisLayer.DrawOnTop = true;
            xAxisLayer.DrawOrder = 10000;
            xAxisLayer.AddShape( xAxis, xAxisStyle );
            foreach( var arrowShapes in arrows )
                xAxisLayer.AddShape( arrowShapes, xAxisStyle );

            // Frozen only after both layers are complete.
            viewport.Freeze();

            return referenceLength;
        }

        /// <summary>
        /// Any property change on the mode view model reloads the block, which redraws it and
        /// replaces the reference distance that Accept will save.
        /// </summary>
        private void OnScalingModeChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            var blockGridViewModel = (BlockGridViewModel)codeGridViewModel.Block;
            referenceDistance = LoadBlock( blockGridViewModel.Block, (BlockScalingMode)ScalingMode.Value );
        }

        #endregion
    }
}
