/*
 * Holds the data for one pick marker: its X and Y position, label, highlight and projection flags,
 * and the image observation it belongs to. The setters raise no change notifications, even though
 * Caliburn.Micro is imported. A bound view therefore picks up new values only when it reads them
 * again.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
  public sealed class PickLocationViewModel
  {
    private bool isHighlighted;
    private bool isProjected;
    private string label;
    private double x;
    private double y;
    private IImageObservation imageObservation;

    public bool IsHighlighted
    {
      get
      {
        return isHighlighted;
      }

      set
      {
        isHighlighted = value;
      }
    }

    public bool IsProjected
    {
      get
      {
        return isProjected;
      }

      set
      {
        isProjected = value;
      }
    }

    public string Label
    {
      get
      {
        return label;
      }

      set
      {
        label = value;
      }
    }

    public double X
    {
      get
      {
        return x;
      }

      set
      {
        x = value;
      }
    }

    public double Y
    {
      get
      {
        return y;
      }

      set
      {
        y = value;
      }
    }

    public IImageObservation ImageObservation
    {
      get
      {
        return imageObservation;
      }

      set
      {
        imageObservation = value;
      }
    }
  }
}
