using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
  /// <summary>
  /// The constructor the feature-info pick tool calls for each queried WMS layer or ArcGIS
  /// sublayer (the class had none, so its read-only fields were never set).
  /// </summary>
  public sealed partial class WebFeatureInfoItemViewModel
  {
    public WebFeatureInfoItemViewModel(IDocumentContext documentContext, IServiceLayer serviceLayer, TileDefinition tileDefinition, ExtendedPosition extendedPosition, WebFeatureInfoKind requestedWebFeatureInfoKind)
    {
      this.documentContext = documentContext;
      this.serviceLayer = serviceLayer;
      this.tileDefintion = tileDefinition;
      this.tileSource = tileDefinition?.TileSource;
      this.extendedPosition = extendedPosition;
      this.id = Guid.NewGuid().ToString();

      // The requested kind is kept when the service offers it; otherwise the first kind the
      // service offers is used (None when it offers none).
      Func<object, bool> offered = kind => tileSource?.ServiceServer != null && FilterWebFeatureInfoKind(kind, tileSource.ServiceServer);
      this.selectedWebFeatureInfoKind = offered(requestedWebFeatureInfoKind)
        ? requestedWebFeatureInfoKind
        : Enum.GetValues(typeof(WebFeatureInfoKind)).Cast<WebFeatureInfoKind>().Reverse().FirstOrDefault(kind => kind != WebFeatureInfoKind.None && offered(kind));
      this.webFeatureInfoEnumViewModel = new EnumViewModel(typeof(WebFeatureInfoKind), this.selectedWebFeatureInfoKind, offered);
    }
  }
}
