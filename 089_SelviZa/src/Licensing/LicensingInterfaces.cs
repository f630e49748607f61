using System;
using System.Runtime.InteropServices;

namespace SelviZa.Licensing {
	/// <summary>
	/// Kept out of renaming so the license module name can be found by reflection.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	public interface IModuleLicensing {
		string LicenseModuleName
		{
			get;
		}
	}

	/// <summary>
	/// P/Invoke signatures for the strong-name entry points exported by mscoree.dll. Buffers
	/// returned through out IntPtr parameters are allocated by the runtime and must be released
	/// with StrongNameFreeBuffer once copied; on a false return, StrongNameErrorInfo gives the
	/// HRESULT of the failure.
	/// </summary>
	internal static class NativeMethods {
		[DllImport("mscoree.dll",EntryPoint="StrongNameErrorInfo")]
		public static extern int StrongNameErrorInfo();

		[DllImport("mscoree.dll",EntryPoint="StrongNameFreeBuffer")]
		public static extern void StrongNameFreeBuffer(IntPtr pbMemory);

		/// <summary>
		/// Extracts the public key from a key container (by name) or from a key pair blob.
		/// SizeParamIndex=2 tells the marshaller that cbKeyBlob holds the array length, so the two
		/// must agree. The returned blob must be freed with StrongNameFreeBuffer.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameGetPublicKey")]
		public static extern bool StrongNameGetPublicKey(
			[MarshalAs(UnmanagedType.LPWStr)] string wszKeyContainer,
			[MarshalAs(UnmanagedType.LPArray,SizeParamIndex=2)] byte[] pbKeyBlob,
			[MarshalAs(UnmanagedType.U4)] int cbKeyBlob,
			out IntPtr ppbPublicKeyBlob,
			[MarshalAs(UnmanagedType.U4)] out int pcbPublicKeyBlob);

		/// <summary>
		/// Removes a named key container. A false return means the call failed, and
		/// StrongNameErrorInfo gives the reason.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameKeyDelete")]
		public static extern bool StrongNameKeyDelete([MarshalAs(UnmanagedType.LPWStr)] string wszKeyContainer);

		/// <summary>
		/// Reads the strong-name token and public key from the assembly file at wszFilePath. Both
		/// returned pointers refer to runtime-allocated memory, and each needs its own
		/// StrongNameFreeBuffer call after its bytes are copied out.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameTokenFromAssemblyEx")]
		public static extern bool StrongNameTokenFromAssemblyEx(
			[MarshalAs(UnmanagedType.LPWStr)] string wszFilePath,
			out IntPtr ppbStrongNameToken,
			[MarshalAs(UnmanagedType.U4)] out int pcbStrongNameToken,
			out IntPtr ppbPublicKeyBlob,
			[MarshalAs(UnmanagedType.U4)] out int pcbPublicKeyBlob);

		/// <summary>
		/// Computes the token for a public key blob. SizeParamIndex=1 ties the array to
		/// cbPublicKeyBlob, and the returned token buffer must be freed with StrongNameFreeBuffer.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameTokenFromPublicKey")]
		public static extern bool StrongNameTokenFromPublicKey(
			[In][MarshalAs(UnmanagedType.LPArray,SizeParamIndex=1)] byte[] pbPublicKeyBlob,
			int cbPublicKeyBlob,
			out IntPtr ppbStrongNameToken,
			[MarshalAs(UnmanagedType.U4)] out int pcbStrongNameToken);
	}
}
