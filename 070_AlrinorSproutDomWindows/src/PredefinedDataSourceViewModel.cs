namespace Alrinor.Sprout.Dom.Windows
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Models;
  using Alrinor.Sprout.Model.Persistence;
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
  }
}
