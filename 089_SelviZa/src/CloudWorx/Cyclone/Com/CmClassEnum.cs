namespace SelviZa.CloudWorx.Cyclone.Com
{
  /// <summary>
  /// Server class ids by which point view queries are allocated.
  /// </summary>
  public enum CmClassEnum
  {
    MODEL_SPACE = Clsid.ModelSpace,
    POINTSET = Clsid.PointSet
  }
}
