/*
 * Builds the parameters for copying points from a layer into a library, either around a single
 * layer or around lists of features, IFC objects and technical points held by the
 * CopyToLibraryParameters base. The static Converter wraps Convert, which maps an object array led
 * by the document context to an instance or null. It differs from the all-content variant in one
 * rule: technical points alone are enough to build parameters.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  public sealed class CopyAllPointsFromLayerToLibraryParameters : CopyToLibraryParameters
  {
    /// <summary>
    /// Value is read at once by the next field, so the converter exists from static initialization
    /// on.
    /// </summary>
    static readonly System.Lazy<object> ConverterField = new System.Lazy<object>(() => new GenericOneWayConverter(Convert));
    static readonly object converter = ConverterField.Value;
    ILayer layer;

    public CopyAllPointsFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<IFeature> feature)
      : base(documentContext, feature)
    {
    }

    public CopyAllPointsFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<Dom.Bim.IIfcObject> ifcObject)
      : base(documentContext, ifcObject)
    {
    }

    public CopyAllPointsFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<Dom.ITechnicalPoint> technicalPoint)
      : base(documentContext, technicalPoint)
    {
    }

    public CopyAllPointsFromLayerToLibraryParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IFeature>> features, IEnumerable<ObjectProvider<Dom.Bim.IIfcObject>> ifcObjects, IEnumerable<ObjectProvider<Dom.ITechnicalPoint>> technicalPoints)
      : base(documentContext, features, ifcObjects, technicalPoints)
    {
    }

    /// <summary>
    /// This form passes no object lists to the base and throws ArgumentNullException for a null
    /// layer.
    /// </summary>
    public CopyAllPointsFromLayerToLibraryParameters(IDocumentContext documentContext, ILayer layer)
      : base(documentContext)
    {
      if (layer == null)
        throw new System.ArgumentNullException(Alrinor.Sprout.Windows.Components.Contracts.Resources.CopyToLibraryParameters_InvalidParameter);

      this.Layer = layer;
    }

    public static object Converter
    {
      get { return converter; }
    }

    public ILayer Layer
    {
      get { return layer; }
      private set
      {
        layer = value;
      }
    }

    static object Convert(object values)
    {
      if ((values as System.Array).Length == 0)
        return null;

      // A first element that is not an IDocumentContext makes the result null.
      IDocumentContext documentContext = (values as object[])[0] as IDocumentContext;

      if (documentContext == null)
        return null;

      // Example: {context, layer} returns layer-based parameters, while {context, point} skips
      // this and reaches the list split below.
      ILayer layer = (values as object[]).Length > 1 ? (values as object[])[1] as ILayer : null;

      if (layer != null)
        return new CopyAllPointsFromLayerToLibraryParameters(documentContext, layer);

      List<ObjectProvider<IFeature>> features;
      List<ObjectProvider<Dom.Bim.IIfcObject>> ifcObjects;
      List<ObjectProvider<Dom.ITechnicalPoint>> technicalPoints;
      // The base method fills the three lists from the full array through out parameters.
      CopyToLibraryParameters.Convert(values as object[], out features, out ifcObjects, out technicalPoints);

      // Returns null only when the feature, IFC object and technical point lists are all empty.
      if (features.Count <= 0 && ifcObjects.Count <= 0 && technicalPoints.Count <= 0)
        return null;

      return new CopyAllPointsFromLayerToLibraryParameters(documentContext, features, ifcObjects, technicalPoints);
    }
  }
}
