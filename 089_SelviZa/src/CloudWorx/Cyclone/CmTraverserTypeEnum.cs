namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The point properties that a traverser reads, as bits that add up to the property mask.
  /// </summary>
  public enum CmTraverserTypeEnum
  {
    XYZ = 0x01,
    INTENSITY = 0x02,
    RGB = 0x04
  }
}
