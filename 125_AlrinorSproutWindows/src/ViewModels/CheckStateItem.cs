using System.Diagnostics.CodeAnalysis;


namespace Alrinor.Sprout.Windows.ViewModels
{
  /// <summary>
  /// A class that serves as a container for instance and supports the
  /// possibility of CheckBoxes also known as Checkstate. 
  /// </summary>
  /// <typeparam name="T">The type of the item.</typeparam>
  public class CheckStateItem<T> : Item<T>
  {
    private bool isChecked;


    /// <summary>
    /// A new CheckStateItem.
    /// </summary>
    /// <param name="type">The type to hold.</param>
    public CheckStateItem(T type)
      : base(type)
    {
    }


    /// <summary>
    /// The value indicating whether this item has been checked or not.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "OP/Caliburn")]
    public bool IsChecked
    {
      get { return isChecked; }
      set
      {
        // Raises no notification when the value is unchanged.
        if (isChecked == value)
        {
          return;
        }

        isChecked = value;
        NotifyOfPropertyChange("IsChecked");
      }
    }


    /// <summary>
    /// Returns the string representation of the item.
    /// The method returns the string representation of the assigned instance.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Example: Name = "A", IsChecked = "True", Item = "(base text)".
      return string.Format("Name = \"{0}\", IsChecked = \"{1}\", Item = \"{2}\"", Name, IsChecked, base.ToString());
    }
  }
}
