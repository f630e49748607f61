/*
 * Wraps native strong-name calls. They read a public key or public key token from a signed
 * assembly file, a key container or raw key-pair bytes, and delete a key container. Each method
 * checks its argument through the library's exception factories and copies the native buffer into
 * a new managed array. Every native buffer it received is freed in a finally block, so no result
 * refers to native memory.
 */
using System;
using System.Runtime.InteropServices;



namespace SelviZa.Licensing
{
  internal static class PublicKey
  {
    public static byte[] CreateTokenFromAssembly(string signedAssembly)
    {
      // Null and empty paths raise different types: NullArgumentException here,
      // IllegalArgumentException for the empty string below.
      if (signedAssembly == null) throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName("signedAssembly");
      if (String.IsNullOrEmpty(signedAssembly)) throw Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("signedAssembly");

      IntPtr publicKeyPtr = IntPtr.Zero; // Must explicitly free in finally block.
      IntPtr signatureBlob = IntPtr.Zero;

      try
      {
        int publicKeyTokenSize = 0;
        int publicKeySize = 0;
        // On failure the factory builds a System.InvalidOperationException from a resource; the
        // finally block still frees whatever was returned.
        if (!NativeMethods.StrongNameTokenFromAssemblyEx(signedAssembly, out signatureBlob, out publicKeySize, out publicKeyPtr, out publicKeyTokenSize))
          throw Exceptions.SyroNo<InvalidOperationException>.ConstructFromResource(StringTable.StrongNameTokenMissing);

        // The result is the buffer returned in signatureBlob, sized by the count written to
        // publicKeySize. ExtractPublicKeyFromAssembly makes the same call but copies the other
        // buffer.
        byte[] publicKeyToken = new byte[publicKeySize];

        Marshal.Copy(signatureBlob, publicKeyToken, 0, publicKeySize);

        return publicKeyToken;
      }
      finally
      {
        // Each pointer is freed only if the native call set it.
        if (publicKeyPtr != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(publicKeyPtr);
        if (signatureBlob != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(signatureBlob);
      }
    }

    //
    // This method should never be called by production code because we
    // should  never handle naked keys. This code is used for testing
    // when we make our own key pairs.
    //

    public static byte[] CreateTokenFromPublicKey( byte[] publicKey )
    {
      if (publicKey == null)  throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName( "publicKey" );

      IntPtr pPublicKeyToken = IntPtr.Zero; // Must explicitly free in finally block.
      int nTokenSize = 0;

      // Called before the try with the whole array length. The buffer it returns is still freed by
      // the finally below, even when a check throws.
      bool isOk = NativeMethods.StrongNameTokenFromPublicKey(publicKey, publicKey.Length, out pPublicKeyToken, out nTokenSize);

      try
      {
        if (!isOk || pPublicKeyToken == IntPtr.Zero)
          throw Exceptions.SyroNo<Exceptions.LGException>.ConstructFromResource( StringTable.BadToken );
        // A non-positive size is rejected before the array is allocated.
        if ( (nTokenSize <= 0) || (nTokenSize > Int32.MaxValue))
          throw Exceptions.SyroNo<Exceptions.LGException>.ConstructFromResource( StringTable.BadToken );

        byte[] aPublicKeyToken = new byte[ nTokenSize ];

        Marshal.Copy(pPublicKeyToken, aPublicKeyToken, 0, nTokenSize);

        return aPublicKeyToken;
      }
      finally
      {
        if ( pPublicKeyToken != IntPtr.Zero ) NativeMethods.StrongNameFreeBuffer( pPublicKeyToken );
      }
    }

    /// <summary>
    /// Deletes the named key container; a false result from the native call raises
    /// InvalidOperationException.
    /// </summary>
    public static void Delete(string keyContainerName)
    {
      if (keyContainerName == null) throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName( "keyContainerName" );

      if (!NativeMethods.StrongNameKeyDelete(keyContainerName))
        throw Exceptions.SyroNo<System.InvalidOperationException>.ConstructFromResource( StringTable.KeyDeleteFailed );
    }

    public static byte[] ExtractPublicKeyFromAssembly(string signedAssembly)
    {
      if (signedAssembly == null) throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName( "signedAssembly" );
      if (String.IsNullOrEmpty(signedAssembly)) throw Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("signedAssembly");

      IntPtr publicKeyPtr = IntPtr.Zero; // Must explicitly free in finally block.
      IntPtr signatureBlob = IntPtr.Zero;

      try
      {
        int publicKeyTokenSize = 0;
        int publicKeySize = 0;
        if (!NativeMethods.StrongNameTokenFromAssemblyEx(signedAssembly, out signatureBlob, out publicKeySize, out publicKeyPtr, out publicKeyTokenSize))
          throw Exceptions.SyroNo<System.InvalidOperationException>.ConstructFromResource( StringTable.StrongNameTokenMissing );

        // Copies the buffer from publicKeyPtr using the count written to publicKeyTokenSize, the
        // reverse pairing of CreateTokenFromAssembly.
        byte[] publicKey = new byte[publicKeyTokenSize];

        Marshal.Copy(publicKeyPtr, publicKey, 0, publicKeyTokenSize);

        return publicKey;
      }
      finally
      {
        if ( publicKeyPtr != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(publicKeyPtr);
        if ( signatureBlob != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(signatureBlob);
      }
    }

    /// <summary>
    /// Reads the public key of a named key container, passing null and 0 for the key-pair
    /// arguments.
    /// </summary>
    public static byte[] ExtractPublicKeyFromKeyContainer(string keyContainer)
    {
      if (keyContainer == null) throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName("keyContainer");
      if (String.IsNullOrEmpty(keyContainer)) throw Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("keyContainer");

      IntPtr publicKeyPtr = IntPtr.Zero; // Must explicitly free in finally block.

      try
      {
        int publicKeySize = 0;
        if (!NativeMethods.StrongNameGetPublicKey(keyContainer, null, 0, out publicKeyPtr, out publicKeySize))
          throw Exceptions.SyroNo<Exceptions.LGException>.ConstructFromResource( StringTable.StrongNameTokenMissing );

        byte[] publicKey = new byte[publicKeySize];

        Marshal.Copy(publicKeyPtr, publicKey, 0, publicKeySize);

        return publicKey;
      }
      finally
      {
        if ( publicKeyPtr != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(publicKeyPtr);
      }
    }

    /// <summary>
    /// Uses the same native call as ExtractPublicKeyFromKeyContainer, but passes no container name
    /// and supplies the key-pair bytes and their length instead.
    /// </summary>
    public static byte[] ExtractPublicKeyFromKeyPair(byte[] keyPair)
    {
      if (keyPair == null) throw Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName("keyPair");

      IntPtr publicKeyPtr = IntPtr.Zero; // Must explicitly free in finally block.

      try
      {
        int publicKeySize = 0;
        if (!NativeMethods.StrongNameGetPublicKey(null, keyPair, keyPair.Length, out publicKeyPtr, out publicKeySize))
          throw Exceptions.SyroNo<Exceptions.LGException>.ConstructFromResource( StringTable.StrongNameTokenMissing );

        byte[] publicKey = new byte[publicKeySize];

        Marshal.Copy(publicKeyPtr, publicKey, 0, publicKeySize);

        return publicKey;
      }
      finally
      {
        if ( publicKeyPtr != IntPtr.Zero) NativeMethods.StrongNameFreeBuffer(publicKeyPtr);
      }
    }
  }
}
