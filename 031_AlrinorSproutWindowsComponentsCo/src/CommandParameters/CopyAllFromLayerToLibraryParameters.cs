/*
 * Builds the parameters for copying content from a layer into a library, either around a single
 * layer or around lists of features, IFC objects and technical points held by the
 * CopyToLibraryParameters base. The static Converter wraps Convert, which turns an object array
 * whose first element is the document context into an instance or null. A layer in the second slot
 * takes precedence. Otherwise the base class splits the array into the three object lists.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  public sealed class CopyAllFromLayerToLibraryParameters : CopyToLibraryParameters
  {
    /// <summary>
    /// Value is read at once by the next field, so the converter is built during static
    /// initialization and one instance is shared.
    /// </summary>
    static readonly System.Lazy<object> ConverterField = new System.Lazy<object>(() => new GenericOneWayConverter(Convert));
    static readonly object converter = ConverterField.Value;
    ILayer layer;

    public CopyAllFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<IFeature> feature)
      : base(documentContext, feature)
    {
    }

    public CopyAllFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<Dom.Bim.IIfcObject> ifcObject)
      : base(documentContext, ifcObject)
    {
    }

    public CopyAllFromLayerToLibraryParameters(IDocumentContext documentContext, ObjectProvider<Dom.ITechnicalPoint> technicalPoint)
      : base(documentContext, technicalPoint)
    {
    }

    public CopyAllFromLayerToLibraryParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IFeature>> features, IEnumerable<ObjectProvider<Dom.Bim.IIfcObject>> ifcObjects, IEnumerable<ObjectProvider<Dom.ITechnicalPoint>> technicalPoints)
      : base(documentContext, features, ifcObjects, technicalPoints)
    {
    }

    /// <summary>
    /// This form passes no object lists to the base and rejects a null layer with
    /// ArgumentNullException.
    /// </summary>
    public CopyAllFromLayerToLibraryParameters(IDocumentContext documentContext, ILayer layer)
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

      // A first element that is not an IDocumentContext gives null rather than an exception.
      IDocumentContext documentContext = (values as object[])[0] as IDocumentContext;

      if (documentContext == null)
        return null;

      // For {context, layer} the layer constructor is used. For {context} alone, or a second
      // element that is not an ILayer, control falls through to the list-based path.
      ILayer layer = (values as object[]).Length > 1 ? (values as object[])[1] as ILayer : null;

      if (layer != null)
        return new CopyAllFromLayerToLibraryParameters(documentContext, layer);

      List<ObjectProvider<IFeature>> features;
      List<ObjectProvider<Dom.Bim.IIfcObject>> ifcObjects;
      List<ObjectProvider<Dom.ITechnicalPoint>> technicalPoints;
      // The base method gets the whole array, context included, and returns the three lists
      // through out parameters.
      CopyToLibraryParameters.Convert(values as object[], out features, out ifcObjects, out technicalPoints);

      // Parameters are built when features or IFC objects are present; technical points alone are
      // not enough.
      if (features.Count <= 0 && ifcObjects.Count <= 0)
        return null;

      return new CopyAllFromLayerToLibraryParameters(documentContext, features, ifcObjects, technicalPoints);
    }
  }
}
