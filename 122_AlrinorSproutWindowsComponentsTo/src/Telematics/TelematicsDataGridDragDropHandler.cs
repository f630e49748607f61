using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics
{
  /// <summary>
  /// Defines a <see cref="IDragDropHandler"/> for selected design in telematics data grid. 
  /// </summary>
  internal sealed class TelematicsDataGridDragDropHandler : IDragDropHandler
  {
    /// <summary>
    /// Telematics data tab.
    /// </summary>
    private readonly TelematicsDataTabViewModel telematicsDataTab;

    /// <summary>
    /// Initializes a new instance of the <see cref="TelematicsDataGridDragDropHandler"/> class.
    /// </summary>
    /// <param name="telematicsDataTab">The telematics data tab.</param>
    public TelematicsDataGridDragDropHandler(TelematicsDataTabViewModel telematicsDataTab)
    {
      this.telematicsDataTab = telematicsDataTab;
    }

    /// <inheritdoc />
    public string Format => DataFormats.StringFormat;

    /// <inheritdoc />
    public DragDropEffects DragOver(DropDetails dropDetails)
    {
      // The drop target is not inspected: any drop of a non-empty design selection is accepted, as
      // long as unassigning is currently allowed.
      if (AreDropDetailsValid(dropDetails) && telematicsDataTab.UnAssignCommand.CanExecute())
      {
        return DragDropEffects.All;
      }

      return DragDropEffects.None;
    }

    /// <inheritdoc />
    public void Drop(DropDetails dropDetails)
    {
      // Both checks are repeated on drop because the command state may have changed since the last
      // DragOver.
      if (AreDropDetailsValid(dropDetails) && telematicsDataTab.UnAssignCommand.CanExecute())
      {
        telematicsDataTab.UnAssignCommand.Execute();
      }
    }

    /// <inheritdoc />
    public void DropCompleted()
    {
    }

    /// <inheritdoc />
    public object GetDraggedItem()
    {
      // This object becomes DropDetails.DraggedItem, which AreDropDetailsValid expects to be a
      // sequence of design nodes.
      return telematicsDataTab.SelectedDesigns;
    }

    private bool AreDropDetailsValid(DropDetails details)
    {
      // Anything that is not such a sequence, including null, is rejected, and so is an empty
      // sequence.
      return (details.DraggedItem as System.Collections.Generic.IEnumerable<NodeViewModel<BaseViewModel<Service.Contracts.Telematics.Design>>>)?.Any() ?? false;
    }
  }
}
