/*
 * Builds the protobuf file descriptor for SpiderRoverEventStatus.proto from an embedded serialized
 * descriptor and exposes it through Descriptor. The static constructor runs once, on first use,
 * and does all the work. It decodes the data, links it to the descriptor of
 * SpiderRtkRoverStatus.proto, which it depends on, and binds the SpiderRoverEventStatus class, its
 * Parser and its eight property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Alrinor.Spider.SpiderBasics {

/// <summary>Holder for reflection information generated from SpiderRoverEventStatus.proto</summary>
public static class SpiderRoverEventStatusReflection {
  #region Descriptor
  /// <summary>File descriptor for SpiderRoverEventStatus.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Reading this first runs the static constructor, so the descriptor returned is already built.
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SpiderRoverEventStatusReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxTcGlkZXJSb3ZlckV2ZW50U3RhdHVzLnByb3RvEhNzcGlkZXIuc3BpZGVy",
          "YmFzaWNzGhpTcGlkZXJSdGtSb3ZlclN0YXR1cy5wcm90byKNAgoWU3BpZGVy",
          "Um92ZXJFdmVudFN0YXR1cxI/Cgxyb3Zlcl9zdGF0dXMYASABKAsyKS5zcGlk",
          "ZXIuc3BpZGVyYmFzaWNzLlNwaWRlclJ0a1JvdmVyU3RhdHVzEhMKC3JvdmVy",
          "X2NvdW50GAIgASgFEhgKEHJlamVjdGVkX2NsaWVudHMYAyABKAkSJQoddGFy",
          "Z2V0X2Nvb3JkaW5hdGVfc3lzdGVtX25hbWUYBCABKAkSIwobdGFyZ2V0X2Nv",
          "b3JkaW5hdGVfc3lzdGVtX2lkGAUgASgFEg8KB2dyaWRfaWQYBiABKAUSEAoI",
          "ZGlzdGFuY2UYByABKAESFAoMZGV2aWNlX3Rva2VuGAggASgJQhyqAhlMZWlj",
          "YS5TcGlkZXIuU3BpZGVyQmFzaWNzYgZwcm90bzM="));
    // The dependency array reads SpiderRtkRoverStatusReflection.Descriptor, which initialises that
    // class before this one. The property names are matched by position to the message's fields in
    // the decoded descriptor, so their order matters.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Alrinor.Spider.SpiderBasics.SpiderRtkRoverStatusReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Alrinor.Spider.SpiderBasics.SpiderRoverEventStatus), global::Alrinor.Spider.SpiderBasics.SpiderRoverEventStatus.Parser, new[]{ "RoverStatus", "RoverCount", "RejectedClients", "TargetCoordinateSystemName", "TargetCoordinateSystemId", "GridId", "Distance", "DeviceToken" }, null, null, null, null)
        }));
  }
  #endregion

}

}
#endregion Designer generated code
