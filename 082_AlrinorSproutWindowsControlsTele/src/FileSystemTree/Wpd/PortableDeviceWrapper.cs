/*
 * Wraps one Windows Portable Devices device through COM interop to list, download and upload its
 * objects. GetDevices refreshes a shared device manager and builds one wrapper per non-empty
 * device ID; each constructor opens the device and reads a label. Listing a folder enumerates its
 * child object IDs and turns each into a PortableDeviceFolder or PortableDeviceFile from its
 * property values. Downloads and uploads copy data in chunks through WPD streams. Content,
 * properties and stream interfaces obtained by a method are released in its finally block. The
 * device object itself is closed and released only by Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd
{
	public class PortableDeviceWrapper
	{
		#region Fields

		/// <summary>
		/// Download chunk size in bytes; each read asks the WPD stream for up to this many bytes.
		/// </summary>
		private const int BufferSize = 4096;
		/// <summary>
		/// Object ID of the device root: GetRootContents lists from it and GetLabel reads device
		/// properties from it.
		/// </summary>
		private const string DevicePropertyName = "DEVICE";
		/// <summary>
		/// Property IDs within the ObjectPropertiesV1 format; every object key below pairs one of
		/// them with that GUID.
		/// </summary>
		private const uint ObjectPropertiesV1ContentType = 7;

		private const uint ObjectPropertiesV1DateCreated = 18;

		private const uint ObjectPropertiesV1DateModified = 19;

		private const uint ObjectPropertiesV1Format = 6;

		private const uint ObjectPropertiesV1Id = 2;

		private const uint ObjectPropertiesV1Name = 4;

		private const uint ObjectPropertiesV1OriginalFileName = 12;

		private const uint ObjectPropertiesV1ParentId = 3;

		private const uint ObjectPropertiesV1Size = 11;

		/// <summary>
		/// Created once for the type and shared by all wrappers; GetDevices refreshes its list
		/// before each enumeration.
		/// </summary>
		private static readonly IExtendedPortableDeviceManager DeviceManager = (IExtendedPortableDeviceManager)new ExtendedPortableDeviceManager();

		private static readonly Guid DevicePropertiesV1 = new Guid("26d4979a-e643-4626-9e2b-736dc0c92fdc");

		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		private static readonly Guid ObjectPropertiesV1 = new Guid("ef6b490d-5cd8-437a-affc-da8b60ee4a3c");

		private static readonly Guid WpdContentTypeFolder = new Guid("27e2e392-a111-48e0-ab0c-e17705a05f85");

		private static readonly Guid WpdContentTypeFunctionalObject = new Guid("99ED0160-17FF-4C44-9D98-1D7A6F941921");
		/// <summary>
		/// The label keys are tried by GetLabel in the order friendly name, model, description.
		/// They are not readonly because they are passed by ref, which a readonly field would not
		/// allow.
		/// </summary>
		private static PortableDeviceApiLib._tagpropertykey deviceDescriptionKey = new PortableDeviceApiLib._tagpropertykey
		{
			fmtid = ObjectPropertiesV1,
			pid = 4
		};
		private static PortableDeviceApiLib._tagpropertykey deviceFriendlyNameKey = new PortableDeviceApiLib._tagpropertykey
		{
			fmtid = DevicePropertiesV1,
			pid = 12
		};

		private static PortableDeviceApiLib._tagpropertykey deviceModelKey = new PortableDeviceApiLib._tagpropertykey
		{
			fmtid = DevicePropertiesV1,
			pid = 8
		};

		/// <summary>
		/// Key for the object's data resource, passed by ref to GetStream when downloading.
		/// </summary>
		private static PortableDeviceApiLib._tagpropertykey objectData = new PortableDeviceApiLib._tagpropertykey
		{
			fmtid = new Guid("e81e79be-34f0-41bf-b53f-f1a06ae87842"), pid = 0
		};

		/// <summary>
		/// COM device object made for each wrapper; TryConnect opens it and Disconnect closes and
		/// releases it.
		/// </summary>
		private readonly PortableDeviceApiLib.PortableDevice device;

		#endregion

		#region Constructors

		/// <summary>
		/// Private, so instances come only from GetDevices. TryConnect's result is not checked, so
		/// construction goes on to read the label even when opening failed.
		/// </summary>
		private PortableDeviceWrapper(string deviceId)
		{
			this.DeviceId = deviceId ?? throw new ArgumentNullException(nameof(deviceId));
			this.device = (PortableDeviceApiLib.PortableDevice)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("728A21C5-3D9E-48D7-9810-864848F0F404")));
			this.TryConnect();
			this.Label = this.GetLabel();
		}

		#endregion

		#region Properties

		public string DeviceId { get; }
		public string Label { get; }

		#endregion

		#region  Methods

		/// <summary>
		/// Uses the two-call pattern: a call with a null array only reports the count, and a second
		/// call fills an array of that size. As an iterator it creates and opens each device lazily
		/// while the caller enumerates, and enumerating again repeats the refresh. Example: count 2
		/// with one empty ID yields one wrapper.
		/// </summary>
		public static IEnumerable<PortableDeviceWrapper> GetDevices()
		{
			uint count = 0;

			DeviceManager.RefreshDeviceList();

			DeviceManager.GetDevices(null, ref count);

			if (count > 0)
			{
				string[] pnpNames = new string[(int)count];

				DeviceManager.GetDevices(pnpNames, ref count);

				// The loop bound is the count returned by the second call.
				for (uint i = 0; i < count; i++)
				{
					if (!string.IsNullOrEmpty(pnpNames[i]))
					{
						yield return new PortableDeviceWrapper(pnpNames[i]);
					}
				}
			}
		}

		/// <summary>
		/// Checks only the already loaded Children of parentFolder, using exact, case-sensitive
		/// name equality. It does not query the device, so a folder not yet listed reports false.
		/// </summary>
		public bool DirectoryExists(string directoryName, PortableDeviceFolder parentFolder)
		{
			if (parentFolder == null)
			{
				return false;
			}

			return parentFolder.Children.OfType<PortableDeviceFolder>().Any(c => c.Name == directoryName);
		}

		/// <summary>
		/// Argument errors come back as faulted tasks instead of being thrown, so callers see them
		/// only when awaiting. The copy runs on the thread pool. It reconnects, opens a read stream
		/// on the object's data and copies it under saveToPath, into a file named after the last
		/// segment of file.Name. An existing file of that name is overwritten.
		/// </summary>
		public Task DownloadFile(PortableDeviceFile file, string saveToPath)
		{
			if (file == null)
			{
				return Task.FromException(new ArgumentNullException(nameof(file)));
			}

			if (string.IsNullOrEmpty(saveToPath))
			{
				return Task.FromException(new ArgumentNullException(nameof(saveToPath)));
			}
			return Task.Run(() =>
			{
				this.TryConnect();

				PortableDeviceApiLib.IPortableDeviceContent content = null;
				PortableDeviceApiLib.IPortableDeviceResources resources = null;
				System.Runtime.InteropServices.ComTypes.IStream wpdStream = null;
				IntPtr optimalTransferSizePtr = IntPtr.Zero;

				try
				{
					this.device.Content(out content);

					content.Transfer(out resources);

					uint optimalTransferSize = 0;

					resources.GetStream(file.Id, ref objectData, 0, ref optimalTransferSize, out PortableDeviceApiLib.IStream tempStream);

					wpdStream = (System.Runtime.InteropServices.ComTypes.IStream)tempStream;

					byte[] fileBytes = new byte[BufferSize];

					// The stream writes its bytes-read count into this unmanaged int, which is
					// read back after each call.
					optimalTransferSizePtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)));

					int bytesRead = 0;

					string filename = Path.GetFileName(file.Name);

					using (FileStream fileStream = new FileStream(Path.Combine(saveToPath, filename), FileMode.Create, FileAccess.Write))
					{
						// The loop ends after a read of zero bytes. Example: a 10000-byte object,
						// with every read filling the buffer, takes reads of 4096, 4096, 1808 and
						// 0 bytes.
						do
						{
							wpdStream.Read(fileBytes, BufferSize, optimalTransferSizePtr);

							bytesRead = Marshal.ReadInt32(optimalTransferSizePtr);

							fileStream.Write(fileBytes, 0, bytesRead);
						} while (bytesRead > 0);
					}
				}
				finally
				{
					// FreeCoTaskMem on IntPtr.Zero has no effect, so this also runs when
					// allocation was never reached.
					Marshal.FreeCoTaskMem(optimalTransferSizePtr);

					if (wpdStream != null)
					{
						Marshal.ReleaseComObject(wpdStream);
					}

					if (resources != null)
					{
						Marshal.ReleaseComObject(resources);
					}

					if (content != null)
					{
						Marshal.ReleaseComObject(content);
					}
				}
			});
		}

		/// <summary>
		/// Adds the folder's direct children to folder.Children in place and returns the same
		/// instance. Nothing is cleared first, so listing one folder twice adds its children twice.
		/// </summary>
		public PortableDeviceFolder GetFolderContents(PortableDeviceFolder folder)
		{
			if (folder == null)
			{
				throw new ArgumentNullException(nameof(folder));
			}

			PortableDeviceApiLib.IPortableDeviceContent content = null;

			try
			{
				this.device.Content(out content);

				EnumerateContents(ref content, folder);
			}
			finally
			{
				if (content != null)
				{
					Marshal.ReleaseComObject(content);
				}
			}

			return folder;
		}

		/// <summary>
		/// The placeholder's ID is the device root object, so the returned Children are the
		/// device's top-level objects.
		/// </summary>
		public PortableDeviceFolder GetRootContents()
		{
			PortableDeviceFolder folder = new PortableDeviceFolder(DevicePropertyName, DevicePropertyName, null);

			folder = this.GetFolderContents(folder);

			return folder;
		}

		/// <summary>
		/// Opens the device with a newly created, unfilled client-information values object. Any
		/// failure is logged as a warning and reported as false rather than thrown.
		/// </summary>
		public bool TryConnect()
		{
			PortableDeviceApiLib.IPortableDeviceValues portableDeviceValues =
				(PortableDeviceApiLib.IPortableDeviceValues)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0C15D503-D017-47CE-9016-7B3F978721CC")));

			try
			{
				this.device.Open(this.DeviceId, portableDeviceValues);

				return true;
			}
			catch (Exception ex)
			{
				Logger.Warn(ex);

				return false;
			}
			finally
			{
				if (portableDeviceValues != null)
				{
					Marshal.ReleaseComObject(portableDeviceValues);
				}
			}
		}

		/// <summary>
		/// A failure to close is only logged; the COM object is released whenever the field is set.
		/// </summary>
		public void Disconnect()
		{
			try
			{
				this.device?.Close();
			}
			catch (Exception ex)
			{
				Logger.Warn(ex);
			}
			finally
			{
				if (this.device != null)
				{
					Marshal.ReleaseComObject(this.device);
				}
			}
		}

		/// <summary>
		/// Treats sourcePath as a directory and decides by its contents. More than one file, or any
		/// subdirectory, uploads the directory itself as a new folder through UploadFolder.
		/// Otherwise its single file, if there is one, goes straight into parentFolder. Example:
		/// one file and no subfolders puts just that file in parentFolder; with two files, a folder
		/// of the same name is created first.
		/// </summary>
		public void Upload(string sourcePath, PortableDeviceFolder parentFolder)
		{
			if (string.IsNullOrEmpty(sourcePath))
			{
				throw new ArgumentNullException(nameof(sourcePath));
			}

			if (parentFolder == null)
			{
				throw new ArgumentNullException(nameof(parentFolder));
			}

			DirectoryInfo directoryInfo = new DirectoryInfo(sourcePath);

			if (directoryInfo.EnumerateFiles().Count() > 1 || directoryInfo.EnumerateDirectories().Any())
			{
				UploadFolder(directoryInfo, parentFolder);
			}
			else
			{
				foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
				{
					UploadFile(fileInfo, parentFolder);
				}
			}
		}

		/// <summary>
		/// Null arguments return without doing anything. A same-named folder already listed under
		/// parentFolder raises NotSupportedException. Otherwise the folder is created on the
		/// device, then its files and its subfolders are uploaded into it recursively. A newly
		/// created folder has no loaded children, so the nested existence checks find nothing.
		/// </summary>
		public void UploadFolder(DirectoryInfo directoryInfo, PortableDeviceFolder parentFolder)
		{
			if (directoryInfo == null || parentFolder == null)
			{
				return;
			}

			if (this.DirectoryExists(directoryInfo.Name, parentFolder))
			{
				throw new NotSupportedException();
			}

			PortableDeviceFolder created = this.CreateDirectory(directoryInfo, parentFolder.Id);

			foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
			{
				UploadFile(fileInfo, created);
			}

			foreach (DirectoryInfo dirInfo in directoryInfo.EnumerateDirectories())
			{
				UploadFolder(dirInfo, created);
			}
		}

		/// <summary>
		/// Fetches child object IDs one at a time and appends a wrapped object for each to
		/// parent.Children. When Next reports zero fetched, continue jumps to the while test, which
		/// ends the loop.
		/// </summary>
		private static void EnumerateContents(ref PortableDeviceApiLib.IPortableDeviceContent content,
			PortableDeviceFolder parent)
		{
			PortableDeviceApiLib.IPortableDeviceProperties properties = null;
			PortableDeviceApiLib.IEnumPortableDeviceObjectIDs objectIds = null;

			try
			{
				content.Properties(out properties);

				content.EnumObjects(0, parent.Id, null, out objectIds);

				uint numFetched = 0;

				do
				{
					objectIds.Next(1, out string objectId, ref numFetched);

					if (numFetched <= 0)
					{
						continue;
					}

					PortableDeviceObject currentExamine = WrapObject(properties, objectId);
					parent.Children.Add(currentExamine);
				} while (numFetched > 0);
			}
			finally
			{
				if (properties != null)
				{
					Marshal.ReleaseComObject(properties);
				}

				if (objectIds != null)
				{
					Marshal.ReleaseComObject(objectIds);
				}
			}
		}

		/// <summary>
		/// Reads all supported property values of one object, then classifies it by content type.
		/// Folders and functional objects become PortableDeviceFolder; anything else becomes a
		/// PortableDeviceFile with a size. A functional object reads no date, so its parse fails
		/// and the folder gets a null date.
		/// </summary>
		private static PortableDeviceObject WrapObject(PortableDeviceApiLib.IPortableDeviceProperties properties,
			string objectId)
		{
			string name = null;
			PortableDeviceApiLib._tagpropertykey key = new PortableDeviceApiLib._tagpropertykey();
			PortableDeviceApiLib.IPortableDeviceKeyCollection keys = null;
			PortableDeviceApiLib.IPortableDeviceValues values = null;

			try
			{
				//Get name

				try
				{
					properties.GetSupportedProperties(objectId, out keys);

					properties.GetValues(objectId, keys, out values);

					key = new PortableDeviceApiLib._tagpropertykey
					{
						fmtid = ObjectPropertiesV1,
						pid = ObjectPropertiesV1OriginalFileName
					};

					values.GetStringValue(ref key, out name);
				}
				catch
				{
					// Falls back to the object's Name property when the original file name cannot
					// be read.
					key = new PortableDeviceApiLib._tagpropertykey
					{
						fmtid = ObjectPropertiesV1,
						pid = ObjectPropertiesV1Name
					};

					values.GetStringValue(ref key, out name);
				}
				finally
				{
					if (keys != null)
					{
						Marshal.ReleaseComObject(keys);
					}
				}

				// Content type

				key = new PortableDeviceApiLib._tagpropertykey
				{
					fmtid = ObjectPropertiesV1,
					pid = ObjectPropertiesV1ContentType
				};

				// From here the key keeps ObjectPropertiesV1 as its format and only its pid
				// changes between reads.
				values.GetGuidValue(ref key, out Guid contentType);

				//Get date

				string dateString = null;

				if (contentType == WpdContentTypeFolder || contentType == WpdContentTypeFunctionalObject)
				{
					if (contentType == WpdContentTypeFolder)
					{
						try
						{
							key.pid = ObjectPropertiesV1DateModified;

							values.GetStringValue(ref key, out dateString);
						}
						catch (Exception)
						{
							key.pid = ObjectPropertiesV1DateCreated;

							values.GetStringValue(ref key, out dateString);
						}
					}


					// A date string that does not match this exact pattern, apart from surrounding
					// whitespace, gives a folder with a null date.
					return DateTime.TryParseExact(dateString, @"yyyy/MM/dd:HH:mm:ss.fff", CultureInfo.InvariantCulture,
						DateTimeStyles.AllowWhiteSpaces, out DateTime dateTime)
						? new PortableDeviceFolder(objectId, name, dateTime)
						: new PortableDeviceFolder(objectId, name, null);
				}

				// It is a file.

				key.pid = ObjectPropertiesV1OriginalFileName;

				// Files read the original file name again, replacing any fallback name, and this
				// read has no catch, so a failure propagates.
				values.GetStringValue(ref key, out name);

				try
				{
					key.pid = ObjectPropertiesV1DateModified;

					values.GetStringValue(ref key, out dateString);
				}
				catch (Exception)
				{
					key.pid = ObjectPropertiesV1DateCreated;

					values.GetStringValue(ref key, out dateString);
				}

				key.pid = ObjectPropertiesV1Size;

				// The size is read as text and parsed with long.Parse, which throws on null or
				// non-numeric text.
				values.GetStringValue(ref key, out string sizeValue);

				// Files with an unparseable date get DateTime.MinValue instead of null.
				return DateTime.TryParseExact(dateString, @"yyyy/MM/dd:HH:mm:ss.fff", CultureInfo.InvariantCulture,
					DateTimeStyles.AllowWhiteSpaces, out DateTime date)
					? new PortableDeviceFile(objectId, name, date, long.Parse(sizeValue))
					: new PortableDeviceFile(objectId, name, DateTime.MinValue, long.Parse(sizeValue));
			}
			finally
			{
				if (values != null)
				{
					Marshal.ReleaseComObject(values);
				}
			}
		}

		/// <summary>
		/// Creates a properties-only object under parentObjectId. Returns it as a folder with no
		/// date and no loaded children.
		/// </summary>
		private PortableDeviceFolder CreateDirectory(DirectoryInfo directoryInfo, string parentObjectId)
		{
			string newFolderObjectId = null;

			PortableDeviceApiLib.IPortableDeviceContent content = null;
			PortableDeviceApiLib.IPortableDeviceProperties properties = null;
			PortableDeviceApiLib.IPortableDeviceValues requiredProperties = null;

			try
			{
				this.device.Content(out content);

				content.Properties(out properties);

				requiredProperties = this.GetRequiredCreateDirectoryProperties(parentObjectId, directoryInfo.Name);

				// The device returns the new object's ID through the ref argument.
				content.CreateObjectWithPropertiesOnly(requiredProperties, ref newFolderObjectId);

				return new PortableDeviceFolder(newFolderObjectId, directoryInfo.Name, null);
			}
			finally
			{
				if (content != null)
				{
					Marshal.ReleaseComObject(content);
				}

				if (properties != null)
				{
					Marshal.ReleaseComObject(properties);
				}

				if (requiredProperties != null)
				{
					Marshal.ReleaseComObject(requiredProperties);
				}
			}
		}

		/// <summary>
		/// Reads the root object's property values and tries friendly name, then model, then
		/// description. Returns the first non-empty result, or whatever the last read gave.
		/// </summary>
		private string GetLabel()
		{
			PortableDeviceApiLib.IPortableDeviceContent content = null;
			PortableDeviceApiLib.IPortableDeviceProperties properties = null;

			try
			{
				this.device.Content(out content);

				content.Properties(out properties);

				properties.GetValues(DevicePropertyName, null, out PortableDeviceApiLib.IPortableDeviceValues pdValues);

				pdValues.GetStringValue(ref deviceFriendlyNameKey, out string deviceLabel);

				if (string.IsNullOrEmpty(deviceLabel))
				{
					pdValues.GetStringValue(ref deviceModelKey, out deviceLabel);

				}

				if (string.IsNullOrEmpty(deviceLabel))
				{
					pdValues.GetStringValue(ref deviceDescriptionKey, out deviceLabel);
				}

				return deviceLabel;
			}
			finally
			{
				if (content != null)
				{
					Marshal.ReleaseComObject(content);
				}

				if (properties != null)
				{
					Marshal.ReleaseComObject(properties);
				}
			}
		}

		/// <summary>
		/// The format is set to the properties-only format GUID, and both the original name and the name
		/// are set to the last segment of folderName.
		/// </summary>
		private PortableDeviceApiLib.IPortableDeviceValues GetRequiredCreateDirectoryProperties(string parentFolderId,
			string folderName)
		{
			// Returns a new COM values object that the caller owns; CreateDirectory releases it in
			// its finally block.
			PortableDeviceApiLib.IPortableDeviceValues pdValues = (PortableDeviceApiLib.IPortableDeviceValues)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0C15D503-D017-47CE-9016-7B3F978721CC")));

			//Parent
			var key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1ParentId
			};
			pdValues.SetStringValue(ref key, parentFolderId);

			//Original File Name
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1OriginalFileName
			};
			// Example: "a\b\photos" becomes "photos"; DirectoryInfo.Name, which CreateDirectory
			// passes, is already one segment.
			pdValues.SetStringValue(ref key, Path.GetFileName(folderName));

			//Name
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1Name
			};

			pdValues.SetStringValue(ref key, System.IO.Path.GetFileName(folderName));

			//Content Type
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1ContentType
			};

			Guid contentTypeFolder = WpdContentTypeFolder;

			pdValues.SetGuidValue(ref key, ref contentTypeFolder);

			//Format

			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1Format
			};

			Guid customGuidFormat = new Guid("30010000-ae6c-4804-98ba-c57b46965fe7");

			pdValues.SetGuidValue(ref key, ref customGuidFormat);

			return pdValues;
		}

		/// <summary>
		/// Builds the property set for a new file object: parent ID, byte length as an unsigned
		/// 64-bit value, and the file name as both original name and name. The caller owns and
		/// releases the returned object.
		/// </summary>
		private PortableDeviceApiLib.IPortableDeviceValues GetRequiredFileProperties(FileInfo fileInfo,
			string parentObjectId)
		{
			PortableDeviceApiLib.IPortableDeviceValues pdValues =
				(PortableDeviceApiLib.IPortableDeviceValues)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0C15D503-D017-47CE-9016-7B3F978721CC")));

			//Parent
			var key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1ParentId
			};
			pdValues.SetStringValue(ref key, parentObjectId);

			//Size
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1Size
			};
			pdValues.SetUnsignedLargeIntegerValue(ref key, (ulong)fileInfo.Length);

			//Original File Name
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1OriginalFileName
			};
			pdValues.SetStringValue(ref key, fileInfo.Name);

			//Name
			key = new PortableDeviceApiLib._tagpropertykey
			{
				fmtid = ObjectPropertiesV1,
				pid = ObjectPropertiesV1Name
			};
			pdValues.SetStringValue(ref key, fileInfo.Name);

			return pdValues;
		}

		/// <summary>
		/// Creates the object and gets a write stream in one call, copies the file in chunks of the
		/// size the device suggests, then commits the stream. An exception before Commit skips it
		/// and only releases the interfaces.
		/// </summary>
		private void UploadFile(FileInfo sourceFile, PortableDeviceFolder parentFolder)
		{
			PortableDeviceApiLib.IPortableDeviceContent content = null;
			PortableDeviceApiLib.IPortableDeviceValues requiredProperties = null;
			System.Runtime.InteropServices.ComTypes.IStream wpdStream = null;

			try
			{
				this.device.Content(out content);

				requiredProperties = this.GetRequiredFileProperties(sourceFile, parentFolder.Id);

				//Create

				uint optimalBufferSize = 0;
				string cookie = null;

				content.CreateObjectWithPropertiesAndData(requiredProperties, out PortableDeviceApiLib.IStream stream,
					ref optimalBufferSize, ref cookie);

				wpdStream = (System.Runtime.InteropServices.ComTypes.IStream)stream;

				//Upload

				using (FileStream fileStream = new FileStream(sourceFile.FullName, FileMode.Open, FileAccess.Read))
				{
					// The buffer length comes from the device through optimalBufferSize. Example:
					// with 262144 suggested, and every read filling the buffer, a 600000-byte file
					// is written as 262144, 262144, 75712 and a final 0 bytes.
					byte[] buffer = new byte[optimalBufferSize];

					int bytesWritten;

					do
					{
						bytesWritten = fileStream.Read(buffer, 0, (int)optimalBufferSize);

						// A zero pointer tells IStream.Write not to report the number of bytes
						// written.
						IntPtr uploadSize = IntPtr.Zero;

						wpdStream.Write(buffer, bytesWritten, uploadSize);

					} while (bytesWritten > 0);
				}

				wpdStream.Commit(0);
			}
			finally
			{
				if (wpdStream != null)
				{
					Marshal.ReleaseComObject(wpdStream);
				}

				if (requiredProperties != null )
				{
					Marshal.ReleaseComObject(requiredProperties);
				}

				if (content != null)
				{
					Marshal.ReleaseComObject(content);
				}
			}
		}

		#endregion
	}
}
