namespace Alrinor.Sprout.Dom.Windows
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using System;

  public sealed class PredefinedDataSourceViewModel : DataSourceViewModel, IPredefinedDataSource
  {
    public PredefinedDataSourceViewModel(PredefinedDataSource boxedObject)
    {
      // A null record is rejected up front, so every instance wraps a stored predefined data
      // source.
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      // Binding reads the wrapped record through BoxedObject.
      this.BoxedObject = boxedObject;
    }

    // The record's own time stamp is written through; the entity view model exposes it read-only.
    DateTime IPredefinedDataSource.LastModified
    {
      get { return this.LastModified; }
      set { ((IPredefinedDataSource)this.BoxedObject).LastModified = value; }
    }
  }
}
