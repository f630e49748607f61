/*
 * A multi-resolution image tile that also records its grid column and row; the internal
 * constructor hands everything to the base.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
  public sealed class TileViewModel : MultiResolutionImageViewModel
  {
    private int column;
    private int row;

    internal TileViewModel(ImageProvider imageProvider, IImage image, string automationSuffix)
      : base(imageProvider, image, automationSuffix)
    {
    }

    public int Column
    {
      get
      {
        return column;
      }

      set
      {
        column = value;
      }
    }

    /// <summary>
    /// True only when both row and column are zero or more. Row 2 with column -1 gives false, and a
    /// fresh tile, with both at 0, counts as valid.
    /// </summary>
    public bool HasValidGridPosition
    {
      get
      {
        if (row < 0)
        {
          return false;
        }

        if (column < 0)
        {
          return false;
        }

        return true;
      }
    }

    public int Row
    {
      get
      {
        return row;
      }

      set
      {
        row = value;
      }
    }
  }
}
