namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Bits of the view-as mask of a point cloud's display parameters: single appearance color, or
  /// an intensity map in hue, gray, red, green or blue. The bits 0x04 and 0x10 are the original
  /// intensity that the point cloud code tests by value.
  /// </summary>
  public enum ViewAsMask
  {
    kIMAP_APPR = 0x01,
    kIMAPH = 0x02,
    kIMAPI = 0x08,
    kIMAPR = 0x20,
    kIMAPG = 0x40,
    kIMAPC = 0x80
  }
}
