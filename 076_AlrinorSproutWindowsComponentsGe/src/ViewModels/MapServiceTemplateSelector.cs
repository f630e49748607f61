/*
 * Chooses the DataTemplate for a map service view model by testing its runtime type against six
 * known kinds and returning the matching template property. Templates are supplied through six
 * settable properties. An unassigned property yields null, the same as an item that is not a
 * MapServiceViewModel or matches no known kind.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
  public sealed class MapServiceTemplateSelector : DataTemplateSelector
  {
    /// <summary>
    /// These are backing fields for the template properties. Each stays null until it is assigned,
    /// and SelectTemplate then returns null for that service type.
    /// </summary>
    private DataTemplate arcGISFeatureServiceTemplate;
    private DataTemplate arcGISMapImageTemplate;
    private DataTemplate genericTemplate;
    private DataTemplate wfsTemplate;
    private DataTemplate wmtsTemplate;
    private DataTemplate wmsTemplate;

    public DataTemplate ArcGISFeatureServiceTemplate
    {
      get { return arcGISFeatureServiceTemplate; }
      set { arcGISFeatureServiceTemplate = value; }
    }

    public DataTemplate ArcGISMapImageServiceTemplate
    {
      get { return arcGISMapImageTemplate; }
      set { arcGISMapImageTemplate = value; }
    }

    public DataTemplate GenericTemplate
    {
      get { return genericTemplate; }
      set { genericTemplate = value; }
    }

    public DataTemplate WfsTemplate
    {
      get { return wfsTemplate; }
      set { wfsTemplate = value; }
    }

    public DataTemplate WmsTemplate
    {
      get { return wmsTemplate; }
      set { wmsTemplate = value; }
    }

    public DataTemplate WmtsTemplate
    {
      get { return wmtsTemplate; }
      set { wmtsTemplate = value; }
    }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      var mapService = item as MapServiceViewModel;

      if (mapService == null)
      {
        // Returning null here means this selector chooses no template for the item.
        return null; // This template selector should only handle MapServiceViewModel objects
      }

      // The checks run in a fixed order and the first match wins. If one of these view model types
      // derives from another, the derived type must be tested earlier, or it receives the base
      // type's template.
      if (mapService is WmsMapServiceViewModel)
      {
        return WmsTemplate;
      }

      if (mapService is WmtsMapServiceViewModel)
      {
        return WmtsTemplate;
      }

      if (mapService is WfsMapServiceViewModel)
      {
        return WfsTemplate;
      }

      if (mapService is ArcGISFeatureServiceViewModel)
      {
        return ArcGISFeatureServiceTemplate;
      }

      if (mapService is ArcGISMapImageServiceViewModel)
      {
        return ArcGISMapImageServiceTemplate;
      }

      if (mapService is GenericMapServiceViewModel)
      {
        return GenericTemplate;
      }

      // This is reached for a MapServiceViewModel that matches none of the six types tested above.
      return null; // Unknown template
    }
  }
}
