using System;
using System.IO;
using Version50 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version50;
using Version52 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version52;
using Version53 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version53;
using Version70 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version70;
using Version71 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version71;
using Version72 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version72;
using Version75 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version75;
using Version77 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version77;
using Version78 = Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	/// <summary>
	/// Provides a mechanism to interface with the serializer/deserializer for the current version of SBC.
	/// This class should be used instead of the individual version number serializers.
	/// </summary>
	public class VersionAwareRTDMEventSerializer
	{
		/// <summary>
		/// Defines the mechanism that tracks which serializer instance the version-aware serializer should defer to.
		/// </summary>
		public enum SerializerVersion
		{
			/// <summary>
			/// Only the order of members matters to callers of this enum; the names are not parsed.
			/// </summary>
			Version50,
			Version52,
			Version53,
			Version70,
			Version71,
			Version72,
			/// <summary>
			/// Version73 and Version74 have no serializer of their own and share the Version72 wire
			/// format.
			/// </summary>
			Version73,
			Version74,
			Version75,
			Version77,
			Version78,
			/// <summary>
			/// Any server version without a dedicated entry, including future ones, falls back to
			/// this.
			/// </summary>
			Latest
		}

		private SerializerVersion _serializerVersion;

		/// <summary>
		/// Constructor for the serializer class.
		/// </summary>
		/// <param name="serializerVersion">The version of the serializer to use. Include this one if you already have a serializer version enum.</param>
		public VersionAwareRTDMEventSerializer(SerializerVersion serializerVersion)
		{
			_serializerVersion = serializerVersion;
		}

		/// <summary>
		/// Constructor for the serializer class.
		/// </summary>
		/// <param name="sbcVersion">The version of SBC we are communicating with. Include this one if you don't have a serializer version enum.</param>
		public VersionAwareRTDMEventSerializer(Version sbcVersion)
		{
			// Assigns the field through the same mapping as later updates, so both constructors
			// stay consistent.
			Update(sbcVersion);
		}

		/// <summary>
		/// Updates the serializer to the version provided.
		/// </summary>
		/// <param name="sbcVersion">The version to update the serializer to.</param>
		public void Update(Version sbcVersion)
		{
			/* Start of the mapping of version to serializer.
			 * 5.0 and 5.1 share the same serializer, as do all 6.x versions and the 7.0 release.
			 * Versions without a dedicated serializer use the latest one.
			 */
			switch (sbcVersion.Major)
			{
				case 5:
				{
					switch (sbcVersion.Minor)
					{
						case 0: 
						// 5.1 reuses the 5.0 wire format.
						case 1:
							_serializerVersion = SerializerVersion.Version50;
							break;
						case 2:
							_serializerVersion = SerializerVersion.Version52;
							break;
						case 3:
							_serializerVersion = SerializerVersion.Version53;
							break;
						default:
							// Any other 5.x, such as 5.4, gets the latest format, not 5.3.
							_serializerVersion = SerializerVersion.Latest;
							break;
					}

					break;
				}
				case 6:
					// Every 6.x server is read and written with the 7.0 format.
					_serializerVersion = SerializerVersion.Version70;
					break;
				case 7:
				{
					switch (sbcVersion.Minor)
					{
						case 0: 
							_serializerVersion = SerializerVersion.Version70;
							break;
						case 1:
							_serializerVersion = SerializerVersion.Version71;
							break;
						case 2:
							_serializerVersion = SerializerVersion.Version72;
							break;
						case 3:
							_serializerVersion = SerializerVersion.Version73;
							break;
						case 4:
							_serializerVersion = SerializerVersion.Version74;
							break;
						case 5:
							_serializerVersion = SerializerVersion.Version75;
							break;
						// 7.6 has no case and therefore falls to Latest, as does 7.9 or higher.
						case 7:
							_serializerVersion = SerializerVersion.Version77;
							break;
						case 8:
							_serializerVersion = SerializerVersion.Version78;
							break;
						default:
							_serializerVersion = SerializerVersion.Latest;
							break;
					}

					break;
				}
				default:
					// Major versions below 5 also land here and get the latest format rather than
					// an error.
					_serializerVersion = SerializerVersion.Latest;
					break;
			}
		}

		/// <summary>
		/// Serialize an event.
		/// </summary>
		/// <param name="rtdmEvent">Event to serialize.</param>
		/// <returns>Byte array containing the information from the event.</returns>
		public byte[] Serialize(RTDMEvent rtdmEvent)
		{
			switch (_serializerVersion)
			{
				case SerializerVersion.Version50:
					// The 5.0 and 5.2 serializers are called statically, while later versions go
					// through an Instance.
					return Version50.RTDMEventSerializer.Serialize(rtdmEvent);
				case SerializerVersion.Version52:
					return Version52.RTDMEventSerializer.Serialize(rtdmEvent);
				case SerializerVersion.Version53:
					return Version53.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version70:
					return Version70.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version71:
					return Version71.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version72:
				// Keep these three cases the same in Serialize and both Deserialize methods, or a
				// 7.3 or 7.4 connection would write one format and read another.
				case SerializerVersion.Version73:
				case SerializerVersion.Version74:
					return Version72.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version75:
					return Version75.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version77:
					return Version77.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Version78:
					return Version78.RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				case SerializerVersion.Latest:
					return RTDMEventSerializer.Instance.Serialize(rtdmEvent);
				default:
					// Reached only for a cast enum value outside the declared members.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Deserialize a byte array into an event class.
		/// </summary>
		/// <param name="reader">Binary reader that is reading the data.</param>
		/// <returns>Event class containing the data from the byte array.</returns>
		public RTDMEvent Deserialize(BinaryReader reader)
		{
			// Reads from the reader's current position; how far it advances is up to the versioned
			// serializer.
			switch (_serializerVersion)
			{
				case SerializerVersion.Version50:
					return Version50.RTDMEventSerializer.Deserialize(reader);
				case SerializerVersion.Version52:
					return Version52.RTDMEventSerializer.Deserialize(reader);
				case SerializerVersion.Version53:
					return Version53.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version70:
					return Version70.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version71:
					return Version71.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version72:
				case SerializerVersion.Version73:
				case SerializerVersion.Version74:
					return Version72.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version75:
					return Version75.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version77:
					return Version77.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Version78:
					return Version78.RTDMEventSerializer.Instance.Deserialize(reader);
				case SerializerVersion.Latest:
					return RTDMEventSerializer.Instance.Deserialize(reader);
				default:
					// Reached only for a cast enum value outside the declared members.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Deserialize a byte array into an event class.
		/// </summary>
		/// <remarks>Use this serializer when you have all the information in a byte array.</remarks>
		/// <param name="data">Byte array containing the information at the beginning of the array. Trailing bytes are ignored.</param>
		/// <returns>Event class containing the data from the byte array.</returns>
		public RTDMEvent Deserialize(byte[] data)
		{
			// Must map each version to the same serializer as Serialize so that round trips match.
			switch (_serializerVersion)
			{
				case SerializerVersion.Version50:
					return Version50.RTDMEventSerializer.Deserialize(data);
				case SerializerVersion.Version52:
					return Version52.RTDMEventSerializer.Deserialize(data);
				case SerializerVersion.Version53:
				{
					return Version53.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version70:
				{
					return Version70.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version71:
				{
					return Version71.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version72:
				case SerializerVersion.Version73:
				case SerializerVersion.Version74:
				{
					return Version72.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version75:
				{
					return Version75.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version77:
				{
					return Version77.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Version78:
				{
					return Version78.RTDMEventSerializer.Instance.Deserialize(data);
				}
				case SerializerVersion.Latest:
				{
					return RTDMEventSerializer.Instance.Deserialize(data);
				}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
