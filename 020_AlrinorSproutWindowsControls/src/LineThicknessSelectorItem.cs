/*
 * Holds an integer thickness and optional text; only Thickness raises property-change
 * notifications through Caliburn.Micro's PropertyChangedBase, while Text and HasText change
 * silently.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Controls
{
  public class LineThicknessSelectorItem : PropertyChangedBase
  {
    private int thickness;

    public int Thickness
    {
      get
      {
        return this.thickness;
      }

      set
      {
        // Equal values return early, so no redundant notification fires.
        if (object.Equals(this.thickness, value))
        {
          return;
        }

        this.thickness = value;
        this.NotifyOfPropertyChange(() => this.Thickness);
      }
    }

    public string Text { get; set; }

    public bool HasText
    {
      get
      {
        return !string.IsNullOrEmpty(this.Text);
      }
    }
  }
}
