using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Server class id of the servers listed under a server container.
  /// </summary>
  public static class CmClassId
  {
    public const int Server = Clsid.ServerInfo;
  }
}
