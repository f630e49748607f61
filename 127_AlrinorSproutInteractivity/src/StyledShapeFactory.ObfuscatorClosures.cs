/*
 * Provides internal static helpers that each cast loosely typed object arguments to concrete
 * Sprout types and forward one property read, one property write or one call, along with nested
 * enumerator classes. The bm class runs as a resumable state machine. For one contour of a
 * comparison map, it builds a composite shape from the contour lines plus a separate label shape
 * and yields them as LayeredStyledShape items. When the map is a concrete ComparisonMap, it also
 * attaches an object reference. Its public fields carry the parameters, and GetEnumerator copies
 * them into private working fields before MoveNext runs. The bo class holds fields of a similar
 * shape, plus an object reference to an IComparisonMapReference and an inner LayeredStyledShape
 * enumerator.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Alrinor.Sprout.Interactivity
{
  public partial class StyledShapeFactory : IStyledShapeFactory
  {
    /// <summary>
    /// The cast fails with InvalidCastException unless style is a concrete ShapeStyle, not merely
    /// an IShapeStyle; a null style passes the cast and then fails on the assignment.
    /// </summary>
    internal static void SetShapeStyleStrokeColor(object style, Alrinor.Sprout.Media.Color color)
    {
      ((Alrinor.Sprout.Media.Styles.ShapeStyle)style).StrokeColor = color;
    }

    /// <summary>
    /// Each getter in this group casts first and then reads the member, so a wrong argument type
    /// throws InvalidCastException and a null argument throws NullReferenceException at the member
    /// access.
    /// </summary>
    internal static object GetFeatureLayer(object feature)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Layer;
    }

    internal static object GetFeatureStyle(object feature)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeature)feature).Style;
    }

    internal static Alrinor.Sprout.Media.Color GetFeatureStrokeColor(object style)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).StrokeColor;
    }

    internal static Alrinor.Sprout.Media.Color GetFeatureShadingColor(object style)
    {
      return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).ShadingColor;
    }

    internal static Alrinor.Sprout.Media.Color GetByBlockColor()
    {
      return Alrinor.Sprout.Media.Color.ByBlock;
    }

    internal static Alrinor.Sprout.Media.Color GetWhiteColor()
    {
      return Alrinor.Sprout.Media.Color.White;
    }

    internal static Alrinor.Sprout.Media.Color GetByLayerColor()
    {
      return Alrinor.Sprout.Media.Color.ByLayer;
    }

    /// <summary>
    /// Unlike the getters above, which accept any IFeatureStyle, these setters require the concrete
    /// FeatureStyle class, so a style that can be read through GetFeatureStrokeColor may still fail
    /// the cast here.
    /// </summary>
    internal static void SetFeatureStrokeColor(object style, Alrinor.Sprout.Media.Color color)
    {
      ((Alrinor.Sprout.Dom.Features.FeatureStyle)style).StrokeColor = color;
    }

    internal static void SetFeatureShadingColor(object style, Alrinor.Sprout.Media.Color color)
    {
      ((Alrinor.Sprout.Dom.Features.FeatureStyle)style).ShadingColor = color;
    }

    /// <summary>
    /// Reads only IsValueCreated and never the Value of the lazy wrapper.
    /// </summary>
    internal static bool IsFeatureStyleCreated(object lazyStyle)
    {
      return ((Alrinor.Sprout.Utility.FastLazy<Alrinor.Sprout.Dom.Features.FeatureStyle>)lazyStyle).IsValueCreated;
    }

    /// <summary>
    /// Returns the bool result of CompositeShape.Replace unchanged; both styles must implement
    /// IShapeStyle or the cast throws before Replace is called.
    /// </summary>
    internal static bool ReplaceCompositeShapeStyle(object shape, object oldStyle, object newStyle)
    {
      return ((Alrinor.Sprout.Geometry.Shapes.CompositeShape)shape).Replace((Alrinor.Sprout.Media.Contracts.IShapeStyle)oldStyle, (Alrinor.Sprout.Media.Contracts.IShapeStyle)newStyle);
    }

    /// <summary>
    /// Passes all three arguments through unchanged to ReplaceShapeStyleByBlock and adds no logic
    /// of its own.
    /// </summary>
    internal static void ReplaceShapeStyleByBlockOf(object shapeStyleFactory, object styleName, object propertyName)
    {
      ReplaceShapeStyleByBlock(shapeStyleFactory, styleName, propertyName);
    }

    internal static object ConvertTechnicalPoint(object provider, object technicalPoint)
    {
      return ((Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)provider).Convert((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint);
    }

    internal static object GetImageSetupTechnicalPoint(object image)
    {
      return Alrinor.Sprout.Dom.ImageExtensions.SetupTechnicalPoint((Alrinor.Sprout.Dom.Imaging.IImage)image);
    }

    internal static object GetMeasurementTargetTechnicalPoint(object measurement)
    {
      return Alrinor.Sprout.Dom.MeasurementExtensions.TargetTechnicalPoint((Alrinor.Sprout.Dom.IMeasurement)measurement);
    }

    internal static object GetMeasurementSource(object measurement)
    {
      return ((Alrinor.Sprout.Dom.IMeasurement)measurement).Source;
    }

    internal static object GetSetupSourcePosition(object setup)
    {
      return Alrinor.Sprout.Dom.SetupExtensions.SourcePosition((Alrinor.Sprout.Dom.ISetup)setup);
    }

    internal static object GetDataSource(object metadataProvider)
    {
      return Alrinor.Sprout.Dom.MetadataProviderExtensions.DataSource((Alrinor.Sprout.Model.IMetadataProvider)metadataProvider);
    }

    internal static object GetSetupStyle(object setup)
    {
      return ((Alrinor.Sprout.Dom.ISetup)setup).SetupStyle;
    }

    /// <summary>
    /// Requires a concrete List of ILevelMeasurement; an array or any other IList implementation
    /// fails the cast even though it has a count.
    /// </summary>
    internal static int GetLevelMeasurementCount(object measurements)
    {
      return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Level.ILevelMeasurement>)measurements).Count;
    }

    internal static object GetSetupPosition(object setup)
    {
      return Alrinor.Sprout.Dom.SetupExtensions.Position((Alrinor.Sprout.Dom.ISetup)setup);
    }

    internal static bool IsWgs84Cartesian(object position)
    {
      return Alrinor.Sprout.Dom.PositionExtensions.IsWGS84Cartesian((Alrinor.Sprout.Dom.IPosition)position);
    }

    internal static object GetSetupTechnicalPoint(object setup)
    {
      return ((Alrinor.Sprout.Dom.ISetup)setup).TechnicalPoint;
    }

    internal static object GetMeasurementEntitySource(object measurement)
    {
      return ((Alrinor.Sprout.Dom.MeasurementEntity)measurement).Source;
    }

    /// <summary>
    /// Accepts any ICollection of TPSTraverseApplication, so unlike GetLevelMeasurementCount it is
    /// not tied to one collection class.
    /// </summary>
    internal static int GetTraverseApplicationCount(object applications)
    {
      return ((System.Collections.Generic.ICollection<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication>)applications).Count;
    }

    private sealed partial class bm : System.Collections.Generic.IEnumerable<LayeredStyledShape>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<LayeredStyledShape>, System.IDisposable, System.Collections.IEnumerator
    {
      /// <summary>
      /// State of the machine: 0 before the first MoveNext, -1 while a step runs or after the
      /// sequence ends, and 1 to 4 after a yield; GetEnumerator also checks it for -2.
      /// </summary>
      private int qn;
      private LayeredStyledShape current;
      /// <summary>
      /// Compared with the current managed thread id in GetEnumerator to decide whether this
      /// instance may serve as its own enumerator.
      /// </summary>
      private int qp;
      private Alrinor.Sprout.Dom.Features.IComparisonMap comparisonMap;
      /// <summary>
      /// The public fields qq, qr, qs and qu hold the parameters; GetEnumerator copies them into
      /// the private fields, so MoveNext never alters them and every enumeration starts from the
      /// same inputs.
      /// </summary>
      public Alrinor.Sprout.Dom.Features.IComparisonMap qq;
      private int contourIndex;
      public int qr;
      private Alrinor.Sprout.Dom.Features.ILayer layer;
      public Alrinor.Sprout.Dom.Features.ILayer qs;
      public StyledShapeFactory qt;
      private double spacing;
      public double qu;
      /// <summary>
      /// Captured once in state 0 and reused by later states, whereas the label layer's visibility
      /// is read again each time it is tested.
      /// </summary>
      private bool isLayerVisible;
      private Alrinor.Sprout.Geometry.Shapes.CompositeShape labelShape;
      private Alrinor.Sprout.Dom.Features.IPredefinedLayer labelLayer;
      private Alrinor.Sprout.Media.Contracts.IShapeStyle labelStyle;
      /// <summary>
      /// Set only when the map is a concrete ComparisonMap, and cleared when the sequence ends in
      /// state 1 or 2.
      /// </summary>
      private Alrinor.Sprout.Model.ObjectReference<Alrinor.Sprout.Dom.Features.ComparisonMap, Alrinor.Sprout.Dom.Features.IContour> contourReference;

      [System.Diagnostics.DebuggerHidden]
      void System.IDisposable.Dispose()
      {
      }

      /// <summary>
      /// Yields at most two items: the contour shape, then the label shape if both layers are
      /// visible. Example: with a concrete ComparisonMap and both layers visible, states run 0, 1,
      /// 2 and produce two items sharing one object reference; with another IComparisonMap the path
      /// is 0, 3, 4 and no item carries a reference.
      /// </summary>
      bool System.Collections.IEnumerator.MoveNext()
      {
        StyledShapeFactory factory = qt;
        switch (qn)
        {
          case 0:
          {
            // Set to -1 first, so a call made after an exception in this step falls to the default
            // branch and returns false.
            qn = -1;
            Alrinor.Sprout.Dom.Features.IContour contour = comparisonMap.Contours[contourIndex];
            Alrinor.Sprout.Media.Contracts.IShapeStyle style;
            // With no layer supplied, both the layer and the style come from the factory's layer
            // and shape style factories, and the ref result structs start at default and are not
            // read afterwards; with a layer supplied, that layer's own Style is used.
            if (layer == null)
            {
              Alrinor.Sprout.Dom.Features.LayerSource layerSource = default(Alrinor.Sprout.Dom.Features.LayerSource);
              layer = factory.layerFactory.GetLayer(contour, ref layerSource);
              Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult queryResult = default(Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult);
              style = factory.shapeStyleFactory.GetShapeStyle((Alrinor.Sprout.Dom.Features.IFeature)contour, ref queryResult);
            }
            else
            {
              style = (Alrinor.Sprout.Media.Contracts.IShapeStyle)GetLayerStyle(layer);
            }
            isLayerVisible = IsLayerVisible(layer);
            Alrinor.Sprout.Geometry.Shapes.CompositeShape contourShape = new Alrinor.Sprout.Geometry.Shapes.CompositeShape();
            labelShape = new Alrinor.Sprout.Geometry.Shapes.CompositeShape();
            // Cut contours take the cut label overlay, and every other contour kind takes the fill
            // label overlay.
            labelLayer = (Alrinor.Sprout.Dom.Features.IPredefinedLayer)(contour.ContourKind == Alrinor.Sprout.Dom.Features.ContourKind.Cut ? GetCutContourLabel(factory.predefinedOverlays) : GetFillContourLabel(factory.predefinedOverlays));
            // When the label overlay has no style, labels share the contour style; otherwise a
            // fresh ShapeStyle takes the overlay's brush color as its stroke, so that color
            // applies only to labels.
            if (GetOverlayStyle(labelLayer) == null)
            {
              labelStyle = style;
            }
            else
            {
              Alrinor.Sprout.Media.Styles.ShapeStyle overlayStyle = new Alrinor.Sprout.Media.Styles.ShapeStyle();
              SetStrokeColor(overlayStyle, GetBrushColor(labelLayer.OverlayStyle));
              labelStyle = overlayStyle;
            }
            // Every contour line is added to the contour shape even when its layer is hidden;
            // labels go into the shared label shape only when both layers are visible, so
            // otherwise the label shape stays empty.
            foreach (Alrinor.Sprout.Geometry.Contracts.ICurve contourLine in contour.ContourLines)
            {
              AddShape(contourShape, new Alrinor.Sprout.Geometry.StyledShape((Alrinor.Sprout.Geometry.Contracts.IShape)contourLine, style), true);
              if (isLayerVisible && IsLayerVisible(labelLayer))
              {
                factory.CreateContourLabels(contour, contourLine, spacing, labelShape, labelStyle);
              }
            }
            // Only a concrete ComparisonMap can yield an object reference for the contour index;
            // other IComparisonMap implementations take the reference-free path through state 3.
            Alrinor.Sprout.Dom.Features.ComparisonMap map = comparisonMap as Alrinor.Sprout.Dom.Features.ComparisonMap;
            if (map == null)
            {
              current = new LayeredStyledShape((Alrinor.Sprout.Geometry.Contracts.IShape)contourShape, style, layer);
              qn = 3;
              return true;
            }
            contourReference = Alrinor.Sprout.Dom.ComparisonMapExtensions.CreateObjectReference(map, contourIndex);
            current = new LayeredStyledShape((Alrinor.Sprout.Model.IObjectReference)contourReference, (Alrinor.Sprout.Geometry.Contracts.IShape)contourShape, style, layer);
            qn = 1;
            return true;
          }
          case 1:
            qn = -1;
            // The label shape is yielded only if both layers are visible at this point; otherwise
            // the reference is dropped and enumeration ends after one item.
            if (isLayerVisible && IsLayerVisible(labelLayer))
            {
              current = new LayeredStyledShape((Alrinor.Sprout.Model.IObjectReference)contourReference, (Alrinor.Sprout.Geometry.Contracts.IShape)labelShape, labelStyle, (Alrinor.Sprout.Dom.Features.ILayer)labelLayer);
              qn = 2;
              return true;
            }
            contourReference = null;
            return false;
          case 2:
            qn = -1;
            contourReference = null;
            return false;
          case 3:
            qn = -1;
            // Same visibility test as state 1, reading IsVisible directly, but the label item
            // built here carries no object reference.
            if (!isLayerVisible || !((Alrinor.Sprout.Dom.Features.ILayer)labelLayer).IsVisible)
            {
              return false;
            }
            current = new LayeredStyledShape((Alrinor.Sprout.Geometry.Contracts.IShape)labelShape, labelStyle, (Alrinor.Sprout.Dom.Features.ILayer)labelLayer);
            qn = 4;
            return true;
          case 4:
            qn = -1;
            return false;
          default:
            return false;
        }
      }

      LayeredStyledShape System.Collections.Generic.IEnumerator<LayeredStyledShape>.Current
      {
        [System.Diagnostics.DebuggerHidden]
        get
        {
          return current;
        }
      }

      /// <summary>
      /// Resetting is not supported; to enumerate again, call GetEnumerator, which reloads the
      /// parameters.
      /// </summary>
      [System.Diagnostics.DebuggerHidden]
      void System.Collections.IEnumerator.Reset()
      {
        throw new System.NotSupportedException();
      }

      object System.Collections.IEnumerator.Current
      {
        [System.Diagnostics.DebuggerHidden]
        get
        {
          return current;
        }
      }

      /// <summary>
      /// Reuses this instance only when its state is -2 and qp matches the calling thread; a second
      /// enumeration or a call from another thread gets a new instance sharing the same factory.
      /// Both paths then copy in the parameters, so they start from identical inputs.
      /// </summary>
      [System.Diagnostics.DebuggerHidden]
      System.Collections.Generic.IEnumerator<LayeredStyledShape> System.Collections.Generic.IEnumerable<LayeredStyledShape>.GetEnumerator()
      {
        StyledShapeFactory.bm a;
        if (qn == -2 && qp == System.Environment.CurrentManagedThreadId)
        {
          qn = 0;
          a = this;
        }
        else
        {
          a = new StyledShapeFactory.bm(0);
          a.qt = qt;
        }
        a.comparisonMap = qq;
        a.contourIndex = qr;
        a.spacing = qu;
        a.layer = qs;
        return a;
      }

      /// <summary>
      /// Delegates to the generic GetEnumerator so that both interfaces follow the same reuse rule.
      /// </summary>
      [System.Diagnostics.DebuggerHidden]
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return ((System.Collections.Generic.IEnumerable<LayeredStyledShape>)this).GetEnumerator();
      }

      /// <summary>
      /// Each helper below casts its object argument and reads, writes or calls one member; an
      /// argument of the wrong type throws InvalidCastException.
      /// </summary>
      internal static object GetLayerStyle(object layer)
      {
        return ((Alrinor.Sprout.Dom.Features.ILayer)layer).Style;
      }

      internal static bool IsLayerVisible(object layer)
      {
        return ((Alrinor.Sprout.Dom.Features.ILayer)layer).IsVisible;
      }

      internal static object GetFillContourLabel(object overlays)
      {
        return ((Alrinor.Sprout.Workspace.PredefinedOverlays)overlays).FillContourLabel;
      }

      internal static object GetCutContourLabel(object overlays)
      {
        return ((Alrinor.Sprout.Workspace.PredefinedOverlays)overlays).CutContourLabel;
      }

      internal static object GetOverlayStyle(object predefinedLayer)
      {
        return ((Alrinor.Sprout.Dom.Features.IPredefinedLayer)predefinedLayer).OverlayStyle;
      }

      internal static Alrinor.Sprout.Media.Color GetBrushColor(object overlayStyle)
      {
        return ((Alrinor.Sprout.Media.Contracts.IOverlayStyle)overlayStyle).BrushColor;
      }

      internal static void SetStrokeColor(object style, Alrinor.Sprout.Media.Color color)
      {
        ((Alrinor.Sprout.Media.Styles.ShapeStyle)style).StrokeColor = color;
      }

      /// <summary>
      /// Adds the styled shape with the given flag; MoveNext passes true for every contour line.
      /// </summary>
      internal static void AddShape(object compositeShape, object styledShape, bool flag)
      {
        ((Alrinor.Sprout.Geometry.Shapes.CompositeShape)compositeShape).Add((Alrinor.Sprout.Geometry.StyledShape)styledShape, flag);
      }
    }

    private sealed class bn
    {
      public int referenceIndex;
    }

    private sealed partial class bo : System.Collections.Generic.IEnumerable<LayeredStyledShape>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<LayeredStyledShape>, System.IDisposable, System.Collections.IEnumerator
    {
      /// <summary>
      /// Set from the constructor argument and tested in Dispose against -3 and 1.
      /// </summary>
      private int ra;
      private LayeredStyledShape rb;
      private int rc;
      private Alrinor.Sprout.Dom.Features.IComparisonMap comparisonMap;
      public Alrinor.Sprout.Dom.Features.IComparisonMap rd;
      public StyledShapeFactory re;
      private Alrinor.Sprout.Dom.Features.ILayer layer;
      public Alrinor.Sprout.Dom.Features.ILayer rf;
      private Alrinor.Sprout.Dom.Features.ComparisonMap rg;
      private int rh;
      private Alrinor.Sprout.Model.ObjectReference<Alrinor.Sprout.Dom.Features.ComparisonMap, Alrinor.Sprout.Dom.Features.IComparisonMapReference> ri;
      private System.Collections.Generic.IEnumerator<LayeredStyledShape> rj;

      [System.Diagnostics.DebuggerHidden]
      public bo(int a)
      {
        H2rsZPImWjHMhlulycn();
        ra = a;
        rc = YNICivIdO1VnIS3WQQI();
      }

      [System.Diagnostics.DebuggerHidden]
      void System.IDisposable.Dispose()
      {
        // Returns early without calling rk when the first check is true and the state is neither
        // -3 nor 1; in every other case rk is called from the finally block.
        int state = ra;
        if (CkR6KLIiuv8w4QhHicL() && state != -3 && state != 1)
        {
          return;
        }
        try
        {
        }
        finally
        {
          rk();
        }
      }
    }
  }
}
