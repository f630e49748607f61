/*
 * Extends a chart data item with a reference to a domain object and an extra selection object.
 * Both setters skip the assignment when the new value equals the current one by object.Equals.
 * GetSelectionExtension returns the same value as the SelectionExtension property.
 */
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  public sealed class DomainObjectChartDataItem<Tx, Ty> : ChartDataItem<Tx, Ty>, IDomainObjectChartDataItem, IChartDataItem, ISelectionExtensionProvider
  {
    #region Fields

    private IObjectReference objectReference;
    private object selectionExtension;

    #endregion
    #region Properties

    public IObjectReference ObjectReference
    {
      get
      {
        return this.objectReference;
      }
      set
      {
        if (Equals(value, this.objectReference))
        {
          return;
        }

        this.objectReference = value;
      }
    }

    public object SelectionExtension
    {
      get
      {
        return this.selectionExtension;
      }
      set
      {
        if (Equals(value, this.selectionExtension))
        {
          return;
        }

        this.selectionExtension = value;
      }
    }

    #endregion
    #region Public Methods and Operators

    public object GetSelectionExtension()
    {
      return this.selectionExtension;
    }

    #endregion
  }
}
