/*
 * Declares, for COM interop, a property store in which each value is addressed by a
 * _tagpropertykey. Callers write or read a value through the typed Set/Get pair that matches its
 * type, or through the raw IntPtr forms for any other type. GetCount and GetAt let a caller walk
 * the entries by position.
 */
namespace PortableDeviceApiLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// COM interop interface of the Windows Portable Devices API: a set of property values. Declaration
	/// order of methods mirrors the native vtable up to the last one called and must not change.
	/// </summary>
	[ComImport]
	[Guid("6848F6F2-3155-4F86-B6F5-263EEEAB3143")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPortableDeviceValues
	{
		/// <summary>
		/// Together with GetAt, this lets a caller visit every entry by index, from 0 to the
		/// returned count minus one.
		/// </summary>
		void GetCount(out uint pcelt);

		/// <summary>
		/// The key at the index is written back into pKey. pValue is a pointer to caller-owned
		/// native memory that receives the value, so it is passed through without marshalling.
		/// </summary>
		void GetAt([In] uint index, [In, Out] ref _tagpropertykey pKey, [In] IntPtr pValue);

		/// <summary>
		/// The pointer is passed through as it is, so the caller keeps ownership of the native
		/// value and of its layout.
		/// </summary>
		void SetValue([In] ref _tagpropertykey key, [In] IntPtr pValue);

		void GetValue([In] ref _tagpropertykey key, [In] IntPtr pValue);

		/// <summary>
		/// LPWStr marshals the string as a null-terminated UTF-16 buffer, both here and in
		/// GetStringValue.
		/// </summary>
		void SetStringValue([In] ref _tagpropertykey key, [In, MarshalAs(UnmanagedType.LPWStr)] string value);

		void GetStringValue([In] ref _tagpropertykey key, [MarshalAs(UnmanagedType.LPWStr)] out string pValue);

		void SetUnsignedIntegerValue([In] ref _tagpropertykey key, [In] uint value);

		void GetUnsignedIntegerValue([In] ref _tagpropertykey key, out uint pValue);

		void SetSignedIntegerValue([In] ref _tagpropertykey key, [In] int value);

		void GetSignedIntegerValue([In] ref _tagpropertykey key, out int pValue);

		void SetUnsignedLargeIntegerValue([In] ref _tagpropertykey key, [In] ulong value);

		void GetUnsignedLargeIntegerValue([In] ref _tagpropertykey key, out ulong pValue);

		void SetSignedLargeIntegerValue([In] ref _tagpropertykey key, [In] long value);

		void GetSignedLargeIntegerValue([In] ref _tagpropertykey key, out long pValue);

		void SetFloatValue([In] ref _tagpropertykey key, [In] float value);

		void GetFloatValue([In] ref _tagpropertykey key, out float pValue);

		/// <summary>
		/// The error value travels as a plain int code.
		/// </summary>
		void SetErrorValue([In] ref _tagpropertykey key, [In] int value);

		void GetErrorValue([In] ref _tagpropertykey key, out int pValue);

		void SetKeyValue([In] ref _tagpropertykey key, [In] ref _tagpropertykey value);

		void GetKeyValue([In] ref _tagpropertykey key, out _tagpropertykey pValue);

		/// <summary>
		/// Booleans cross as a plain int rather than a marshalled bool, so callers pass and read
		/// the native integer form, here and in GetBoolValue.
		/// </summary>
		void SetBoolValue([In] ref _tagpropertykey key, [In] int value);

		void GetBoolValue([In] ref _tagpropertykey key, out int pValue);

		/// <summary>
		/// The object is marshalled as its IUnknown pointer, so any COM object can be stored;
		/// GetIUnknownValue hands one back the same way.
		/// </summary>
		void SetIUnknownValue([In] ref _tagpropertykey key, [In, MarshalAs(UnmanagedType.IUnknown)] object pValue);

		void GetIUnknownValue([In] ref _tagpropertykey key, [MarshalAs(UnmanagedType.IUnknown)] out object ppValue);

		/// <summary>
		/// The Guid is passed by reference, just as the keys are.
		/// </summary>
		void SetGuidValue([In] ref _tagpropertykey key, [In] ref Guid value);

		void GetGuidValue([In] ref _tagpropertykey key, out Guid pValue);
	}
}
