/*
 * Describes one image entry in the image grid: capture details, pixel dimensions and the raw image
 * bytes.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
  using System;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Measurement;
  using Alrinor.Sprout.Exceptions;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Caliburn.Micro;

  internal class ImageGridViewModel : DomainItemViewModel
  {
    #region Properties

    public string CameraKind { get; }

    public DateTime DateTime { get; }

    public string Description { get; }

    public int Height { get; }

    /// <summary>
    /// ImageData is the only settable property, so the byte array reference can be swapped after
    /// creation.
    /// </summary>
    public byte[] ImageData { get; set; }

    public string InstrumentSetupPointId { get; }

    public int Width { get; }

    #endregion

    #region Properties

    /// <summary>
    /// Caliburn.Micro's BindableCollection raises change notifications, so bound views follow
    /// additions and removals while the property itself stays get-only.
    /// </summary>
    public BindableCollection<IDomainItemViewModel> Owners { get; }

    #endregion
  }
}
