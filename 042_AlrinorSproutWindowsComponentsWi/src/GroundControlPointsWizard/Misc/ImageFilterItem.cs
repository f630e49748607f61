using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Misc
{
  // ***********************************************************************

  public class ImageFilterItem : ComboImageItem
  {
    #region Private Fields

    /// <summary>
    /// Set only in the constructor, so an item keeps the filter mode it was built with for its
    /// whole life; to change the mode shown in the list, build a new item.
    /// </summary>
    private readonly ImagesFilterMode _imagesFilterMode;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageFilterItem"/> class.
    /// </summary>
    /// <param name="filterMode">The filter mode.</param>
    /// <param name="toolTip">The tool tip.</param>
    /// <param name="icon">The icon.</param>
    public ImageFilterItem(ImagesFilterMode filterMode, string toolTip, string icon)
      : base(toolTip, icon)
    {
      this._imagesFilterMode = filterMode;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the ImagesFilterMode flags.
    /// </summary>
    /// <value>
    /// The <see cref="ImagesFilterMode" />.
    /// </value>
    public ImagesFilterMode FilterMode
    {
      // The wizard reads this from the selected entry to decide which images to show. The tooltip
      // and icon passed to the base class are display only.
      get { return this._imagesFilterMode; }
    }

    #endregion
  }
}
