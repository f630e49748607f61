/*
 * Represents a protobuf message that declares no fields of its own, along with three nested enums
 * for authorization flags, correction message formats and product kinds. No field numbers are
 * recognised, so parsing sends every incoming tag into _unknownFields. Writing, sizing, equality,
 * hashing, cloning and merging all work on that set alone, so bytes read in are written back out.
 * Streams enter through MergeFrom(CodedInputStream) and leave through WriteTo, and each hands off
 * to the buffer-based InternalMergeFrom or InternalWriteTo. The enums sit in Types and are not
 * read or written by the message itself.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Alrinor.Spider.SpiderBasics {

#region Messages
public sealed class SpiderRealTimeProduct : pb::IMessage<SpiderRealTimeProduct>, pb::IBufferMessage {
  /// <summary>
  /// The parser's factory builds a fresh empty instance for each parse, and the parsed input is
  /// then merged into it.
  /// </summary>
  private static readonly pb::MessageParser<SpiderRealTimeProduct> _parser = new pb::MessageParser<SpiderRealTimeProduct>(() => new SpiderRealTimeProduct());
  /// <summary>
  /// Holds every field read from the wire, since none are declared. It stays null until a merge or
  /// parse adds to it, so code here either guards against null or passes it to static helpers that
  /// take it as an argument.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<SpiderRealTimeProduct> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up by position: this message is entry 0 in the message list of the file descriptor
    // held by SpiderRealTimeProductReflection.
    get { return global::Alrinor.Spider.SpiderBasics.SpiderRealTimeProductReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SpiderRealTimeProduct() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SpiderRealTimeProduct(SpiderRealTimeProduct other) : this() {
    // The copy gets its own clone of the unknown fields, so later merging into the copy does not
    // alter the original's set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public SpiderRealTimeProduct Clone() {
    return new SpiderRealTimeProduct(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // An argument of any other type becomes null through the as cast, so it compares unequal.
    return Equals(other as SpiderRealTimeProduct);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(SpiderRealTimeProduct other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // With no declared fields, equality depends only on the unknown-field sets; two empty
    // messages, both holding a null set, compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and only XORs in the unknown-field hash, so every message without unknown fields
    // hashes to 1. This matches Equals treating all such messages as equal.
    int hash = 1;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Formats through the library's JSON formatter in diagnostic mode; JSON output has no place
    // for unknown fields, so their contents do not appear in this text.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes to InternalWriteTo below, so the stream path and the buffer path emit
    // the same bytes.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (_unknownFields != null) {
      // The stored unknown fields are the only output, so a message that never received any writes
      // zero bytes.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Counts only unknown fields so that it agrees with what InternalWriteTo writes; an empty
    // message measures 0 bytes. The two must stay in step, because callers size output from this
    // before writing.
    int size = 0;
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(SpiderRealTimeProduct other) {
    // A null source is ignored rather than thrown on, and this message is left unchanged.
    if (other == null) {
      return;
    }
    // Combines the other message's unknown fields into this one's set, creating the set if this
    // message had none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage routes to InternalMergeFrom, so stream parsing and buffer parsing share one
    // loop.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag yields 0 at the end of the input, which ends the loop; each nonzero tag carries a
    // field number and wire type.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // With no case labels, every tag lands here and is kept in the unknown-field set instead
        // of being skipped, so no input data is dropped.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
      }
    }
  }
  #region Nested types
  /// <summary>Container for nested types declared in the SpiderRealTimeProduct message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static class Types {
    /// <summary>
    /// Authorization Flags
    /// </summary>
    public enum AuthFlag {
      /// <summary>
      /// Each value above None occupies its own bit, so values can be ORed together. For example,
      /// Gpuid | Ntrip gives 5, and testing bit 4 of that recovers Ntrip.
      /// </summary>
      [pbr::OriginalName("NONE")] None = 0,
      [pbr::OriginalName("GPUID")] Gpuid = 1,
      [pbr::OriginalName("PHONE_NUMBER")] PhoneNumber = 2,
      [pbr::OriginalName("NTRIP")] Ntrip = 4,
      [pbr::OriginalName("IP_ADDRESS")] IpAddress = 8,
      [pbr::OriginalName("POSITION_REQUIRED")] PositionRequired = 16,
      [pbr::OriginalName("ALRINOR_SENSOR_ID")] AlrinorSensorId = 32,
    }

    public enum MessageType {
      [pbr::OriginalName("ALRINOR")] Alrinor = 0,
      [pbr::OriginalName("ALRINOR_4G")] Alrinor4G = 1,
      /// <summary>
      /// Numbers here are neither contiguous nor in order: 2, 4, 6 and 14 are unassigned, and Cmr =
      /// 9 is listed after 11.
      /// </summary>
      [pbr::OriginalName("RTCM_1_2")] Rtcm12 = 3,
      [pbr::OriginalName("RTCM_9_2")] Rtcm92 = 5,
      [pbr::OriginalName("RTCM_18_19")] Rtcm1819 = 7,
      [pbr::OriginalName("RTCM_20_21")] Rtcm2021 = 8,
      [pbr::OriginalName("RTCM_1_2_18_19")] Rtcm121819 = 10,
      [pbr::OriginalName("RTCM_1_2_20_21")] Rtcm122021 = 11,
      [pbr::OriginalName("CMR")] Cmr = 9,
      [pbr::OriginalName("CMR_PLUS")] CmrPlus = 12,
      [pbr::OriginalName("RTCM_V3_EXTENDED")] RtcmV3Extended = 13,
      [pbr::OriginalName("RTCM_V3_COMPACT")] RtcmV3Compact = 15,
      [pbr::OriginalName("PROPRIETARY")] Proprietary = 20,
      /// <summary>
      /// Messages Type Utilities
      /// </summary>
      [pbr::OriginalName("MESSAGE_TYPE_SIZE", PreferredAlias = false)] Size = 13,
      /// <summary>
      /// Rtcm1004 and Size above both reuse 13 from RtcmV3Extended, and Rtcm1003 reuses 15 from
      /// RtcmV3Compact. PreferredAlias = false marks these as secondary names for those numbers,
      /// and a parsed 13 compares equal to all three.
      /// </summary>
      [pbr::OriginalName("RTCM_1004", PreferredAlias = false)] Rtcm1004 = 13,
      [pbr::OriginalName("RTCM_1003", PreferredAlias = false)] Rtcm1003 = 15,
      [pbr::OriginalName("RTCM_18_19_IMAX")] Rtcm1819Imax = 16,
      [pbr::OriginalName("RTCM_20_21_IMAX")] Rtcm2021Imax = 17,
      [pbr::OriginalName("RTCM_1004_IMAX")] Rtcm1004Imax = 18,
      [pbr::OriginalName("RTCM_1004_1015_1016_MAX")] Rtcm100410151016Max = 19,
      [pbr::OriginalName("ALRINOR_IMAX")] AlrinorImax = 21,
      [pbr::OriginalName("CMR_IMAX")] CmrImax = 22,
      [pbr::OriginalName("CMR_PLUS_IMAX")] CmrPlusImax = 23,
      [pbr::OriginalName("RTCM_1004_1017_MAX")] Rtcm10041017Max = 24,
      [pbr::OriginalName("RTCM_30_TRANSFORM")] Rtcm30Transform = 25,
      [pbr::OriginalName("RTCM_18_19_VRS")] Rtcm1819Vrs = 26,
      [pbr::OriginalName("RTCM_20_21_VRS")] Rtcm2021Vrs = 27,
      [pbr::OriginalName("RTCM_1004_VRS")] Rtcm1004Vrs = 28,
      [pbr::OriginalName("ALRINOR_VRS")] AlrinorVrs = 40,
      [pbr::OriginalName("CMR_VRS")] CmrVrs = 41,
      [pbr::OriginalName("CMR_PLUS_VRS")] CmrPlusVrs = 42,
      [pbr::OriginalName("RTCM_18_19_FKP")] Rtcm1819Fkp = 43,
      [pbr::OriginalName("RTCM_20_21_FKP")] Rtcm2021Fkp = 44,
      [pbr::OriginalName("RTCM3_FKP")] Rtcm3Fkp = 45,
      [pbr::OriginalName("ROVER_NMEA")] RoverNmea = 46,
      [pbr::OriginalName("RTCM2_NDGPS_IMAXBASED_1_2")] Rtcm2NdgpsImaxbased12 = 47,
      [pbr::OriginalName("RTCM2_NDGPS_IMAXBASED_9_2")] Rtcm2NdgpsImaxbased92 = 48,
      [pbr::OriginalName("RTCM2_NDGPS_IMAXBASED_1_2_18_19")] Rtcm2NdgpsImaxbased121819 = 49,
      [pbr::OriginalName("RTCM2_NDGPS_IMAXBASED_1_2_20_21")] Rtcm2NdgpsImaxbased122021 = 50,
      [pbr::OriginalName("RTCM2_NDGPS_VRSBASED_1_2")] Rtcm2NdgpsVrsbased12 = 51,
      [pbr::OriginalName("RTCM2_NDGPS_VRSBASED_9_2")] Rtcm2NdgpsVrsbased92 = 52,
      [pbr::OriginalName("RTCM2_NDGPS_VRSBASED_1_2_18_19")] Rtcm2NdgpsVrsbased121819 = 53,
      [pbr::OriginalName("RTCM2_NDGPS_VRSBASED_1_2_20_21")] Rtcm2NdgpsVrsbased122021 = 54,
      [pbr::OriginalName("ALRINOR_4G_IMAX")] Alrinor4GImax = 55,
      [pbr::OriginalName("ALRINOR_4G_VRS")] Alrinor4GVrs = 56,
      [pbr::OriginalName("ALRINOR_4G_MAX")] Alrinor4GMax = 57,
      [pbr::OriginalName("RTCM_V3_MSM5")] RtcmV3Msm5 = 58,
      [pbr::OriginalName("RTCM_MSM5_IMAX")] RtcmMsm5Imax = 59,
      [pbr::OriginalName("RTCM_MSM5_VRS")] RtcmMsm5Vrs = 60,
      [pbr::OriginalName("RTCM_V3_MSM4")] RtcmV3Msm4 = 61,
      [pbr::OriginalName("RTCM_MSM4_IMAX")] RtcmMsm4Imax = 62,
      [pbr::OriginalName("RTCM_MSM4_VRS")] RtcmMsm4Vrs = 63,
      [pbr::OriginalName("SSR_ATM_RAW_BIN_DMP")] SsrAtmRawBinDmp = 64,
      [pbr::OriginalName("SSR_ATM_RAW_ALRINOR_FORMAT")] SsrAtmRawAlrinorFormat = 65,
      [pbr::OriginalName("SSR_ATM_ZIP_BIN_DMP")] SsrAtmZipBinDmp = 66,
      [pbr::OriginalName("SSR_ATM_ZIP_ALRINOR_FORMAT")] SsrAtmZipAlrinorFormat = 67,
      [pbr::OriginalName("SSR_RTCM3_FMT")] SsrRtcm3Fmt = 68,
      /// <summary>
      /// Reuses 44, the number of Rtcm2021Fkp, as a secondary name, so a comparison against NwSize
      /// also matches Rtcm2021Fkp.
      /// </summary>
      [pbr::OriginalName("NW_SIZE", PreferredAlias = false)] NwSize = 44,
      /// <summary>
      /// The monitoring values 30 and 31 are lower than the entries listed before them; their place
      /// in the list does not affect their numbers.
      /// </summary>
      [pbr::OriginalName("MONITORING_NMEA")] MonitoringNmea = 30,
      [pbr::OriginalName("MONITORING_PROP")] MonitoringProp = 31,
      /// <summary>
      /// Invalid message type
      /// </summary>
      [pbr::OriginalName("MESSAGE_TYPE_UNKNOWN")] Unknown = -1,
    }

    public enum ProductType {
      /// <summary>
      /// VRS
      /// </summary>
      [pbr::OriginalName("AUTOMATIC_CELLS")] AutomaticCells = 0,
      [pbr::OriginalName("SINGLE_CELL")] SingleCell = 1,
      /// <summary>
      /// RMK
      /// </summary>
      [pbr::OriginalName("NEAREST_SITE")] NearestSite = 2,
      [pbr::OriginalName("SINGLE_SITE")] SingleSite = 3,
      [pbr::OriginalName("SINGLE_ROVER_NMEA_FORWARDING")] SingleRoverNmeaForwarding = 4,
      [pbr::OriginalName("VSSR")] Vssr = 5,
      /// <summary>
      /// Ssr is 6, the last real product. The PRODUCT_TYPE_SIZE value after it is 7, the count of
      /// values 0 through 6, so it can bound a loop or an array over product types.
      /// </summary>
      [pbr::OriginalName("SSR")] Ssr = 6,
      /// <summary>
      /// Utilities
      /// </summary>
      [pbr::OriginalName("PRODUCT_TYPE_SIZE")] Size = 7,
      /// <summary>
      /// Invalid
      /// </summary>
      [pbr::OriginalName("PRODUCT_TYPE_UNKNOWN")] Unknown = -1,
    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
