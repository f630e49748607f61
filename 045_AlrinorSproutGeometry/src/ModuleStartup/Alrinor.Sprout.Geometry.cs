namespace ModuleStartup {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using MetadataTokens;
    using l2vD8Fitdl8qSVEp19;
    using EmbeddedResources;
    internal class ModuleInitializer {

        static bool initialized = false;

        /// <summary>
        /// The body is empty on purpose. Calling it makes the runtime run the static constructor
        /// first, and that constructor does the registration.
        /// </summary>
        internal static void Initialize() {
        }

        public ModuleInitializer() {
        }

        static ModuleInitializer() {
            // Registers the resource handler the first time this type is touched. Three static
            // constructors call Register, so whichever type the runtime initializes first does the
            // subscribing.
            EmbeddedResources.ResourceResolver.Register();
        }
    }
}
namespace EmbeddedResources
{
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;
    using MetadataTokens;
    using l2vD8Fitdl8qSVEp19;

    /// <summary>
    ///  Provides payload for ResourceResolve event.
    /// </summary>
    internal partial class ResourceResolver
    {
        /// <summary>
        /// Returns the manifest resource names, adding the names held by the loaded resource
        /// assembly when the caller asks about one particular assembly.
        /// </summary>
        internal static string[] GetManifestResourceNames(System.Reflection.Assembly a) {
            // Only the assembly that holds the type at this metadata token gets the extra names.
            // Any other assembly goes straight to its own GetManifestResourceNames.
            if (a == Type.GetTypeFromHandle(TokenResolver.ResolveTypeHandle(33555026)).Assembly) {
                // The lazy load has to run before resourceAssembly is read on the next lines.
                if (!resourcesLoaded) {
                    vVgkCk9peD();
                }
                List<System.String> b = new List<System.String>();
                b.AddRange(a.GetManifestResourceNames());
                // The stored assembly's names come after the assembly's own. A name present in
                // both shows up twice, because the list does not remove duplicates.
                b.AddRange(((Assembly)resourceAssembly).GetManifestResourceNames());
                return b.ToArray();
            }
            return a.GetManifestResourceNames();
        }

        /// <summary>
        /// ResourceResolve handler. Returns the stored assembly when the requested name exactly
        /// matches one of resourceNames. Otherwise it returns null so the runtime goes on to its
        /// default failure.
        /// </summary>
        private static Assembly OnResourceResolve(object a, ResolveEventArgs b) {
            // The load is deferred until the first resource lookup, so nothing is loaded until a
            // resource is actually asked for.
            if (!resourcesLoaded) {
                vVgkCk9peD();
            }
            string c = b.Name;
            for (int d = 0; d < resourceNames.Length; d += 1) {
                // Uses string ==, which is ordinal and case-sensitive. A name differing only in
                // case is not matched.
                if (resourceNames[d] == c) return (Assembly)resourceAssembly;
            }
            return null;
        }

        /// <summary>
        /// Starts empty, so until it is filled every lookup returns null.
        /// </summary>
        private static string[] resourceNames = new string[] {};

        private static object resourceAssembly = null;

        /// <summary>
        /// Checked by both lookup paths before they touch resourceNames or resourceAssembly.
        /// </summary>
        private static bool resourcesLoaded = false;

        /// <summary>
        /// Guards Register so the handler is attached once, however many static constructors call
        /// it.
        /// </summary>
        private static bool registered = false;

        /// <summary>
        /// Every instance adds one more ResourceResolve subscription. Create instances through
        /// Register so the handler is not attached twice.
        /// </summary>
        public ResourceResolver() {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
        }

        /// <summary>
        /// Idempotent entry point for the static constructors. The flag is set before the instance
        /// is created.
        /// </summary>
        internal static void Register() {
            if (!registered) {
                registered = true;
                new ResourceResolver();
            }
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) 
        { return Type.GetTypeFromHandle(a); }
        /// <summary>
        /// Returns null when the assembly has no resource with that exact name.
        /// </summary>
        internal static object GetResourceStream(object a, object b) 
        { return ((Assembly)a).GetManifestResourceStream((System.String)b); }
        /// <summary>
        /// The object-typed helpers below cast their arguments. A value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        internal static object ReadAll(object a) 
        { return ((l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.TQMuRjCGMIsqFxePa2)a).fHSkdAnkJf(); }
        /// <summary>
        /// Changes the read position of the stream passed in. Code sharing the stream sees the new
        /// position.
        /// </summary>
        internal static void SetPosition(object a, long b) 
        { ((Stream)a).Position = b; }
        internal static long GetLength(object a) 
        { return ((Stream)a).Length; }
        internal static object ReadBytes(object a, int b) 
        { return ((l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.TQMuRjCGMIsqFxePa2)a).k96k7mkjK6((System.Int32)b); }
        /// <summary>
        /// Passes the bytes on to Decompressor.LoadFromBytes unchanged.
        /// </summary>
        internal static object InvokeLoader(object a) 
        { return Decompressor.LoadFromBytes((System.Byte[])a); }
        /// <summary>
        /// Copies from the current position of a to the end of a, into b at b's current position.
        /// </summary>
        internal static void CopyStream(object a, object b) 
        { ((Stream)a).CopyTo((Stream)b); }
        internal static void DisposeObject(object a) 
        { ((IDisposable)a).Dispose(); }
        /// <summary>
        /// ToArray copies the whole MemoryStream contents, whatever the current position.
        /// </summary>
        internal static object ToByteArray(object a) 
        { return ((MemoryStream)a).ToArray(); }
        internal static void DisposeStream(object a) 
        { ((Stream)a).Dispose(); }
        /// <summary>
        /// Returns null when the header's size field is zero (see Decompress).
        /// </summary>
        internal static object DecompressResource(object a, uint b) 
        { return Decompressor.Decompress((byte[])a, (uint)b); }
        internal static object GetResourceNames(object a) 
        { return ((Assembly)a).GetManifestResourceNames(); }
        /// <summary>
        /// Two null references always compare equal, so this always returns true.
        /// </summary>
        internal static bool AlwaysTrue() 
        { return (object)null == (object)null; }
        internal static object GetNull() 
        { return null; }

        /// <summary>
        /// Unpacks a block made of a 32-byte header followed by a payload. The payload is either
        /// stored as is or packed as control words, literal bytes and back-reference tokens, all
        /// little-endian.
        /// </summary>
        internal class Decompressor
        {
            /// <summary>
            /// Reads a little-endian unsigned value of b bytes. On little-endian hosts, b is
            /// ignored and all 4 bytes are read unaligned. On big-endian hosts, b from 1 to 4 picks
            /// how many low-order bytes are assembled, and any other b yields 0.
            /// </summary>
            unsafe static uint ReadUInt32(void* a, uint b) {
                uint c = 0;
                if (BitConverter.IsLittleEndian) {
                    c = *((uint*)a);
                }
                else {
                    byte* d = (byte*)a;
                    uint e = (uint)b;
                    switch (e) {
                        case 4:
                            // Example: bytes 01 02 03 04 give 0x04030201.
                            c = ((uint)(*(d)) | (uint)(*(d + 1))<<8 | (uint)(*(d + 2))<<16 | (uint)(*(d + 3))<<24);
                        break;
                        case 3:
                            c = ((uint)(*(d)) | (uint)(*(d + 1))<<8 | (uint)(*(d + 2))<<16);
                        break;
                        case 2:
                            c = ((uint)(*(d)) | (uint)(*(d + 1))<<8);
                        break;
                        case 1:
                            c = *(d);
                        break;
                    }
                }
                return c;
            }

            /// <summary>
            /// Compares c bytes and stops at the first mismatch. The compare is done in the loop's
            /// iterator, so d holds the result of the last byte checked. A count of zero returns
            /// true.
            /// </summary>
            unsafe static bool BytesEqual(void* a, void* b, uint c) {
                bool d = true;
                for (uint e = 0; d && e < c; d = *((byte*)a + e) == *((byte*)b + e),e++) ;
                return d;
            }

            /// <summary>
            /// Writes c copies of b, one byte at a time. A count of zero writes nothing.
            /// </summary>
            unsafe static void Fill(void* a, byte b, uint c) {
                for (uint d = 0; d < c; d++) *((byte*)a + d) = b;
            }

            /// <summary>
            /// Copies forward byte by byte. When the ranges overlap, the result depends on that
            /// forward order.
            /// </summary>
            unsafe static void Copy(void* a, void* b, uint c) {
                for (uint d = 0; d < c; d++) *((byte*)a + d) = *((byte*)b + d);
            }

            /// <summary>
            /// Copies the c bytes of a back-reference. The source b always lies before the
            /// destination a in the output buffer.
            /// </summary>
            unsafe static void CopyOverlapping(byte* a, byte* b, uint c) {
                if (BitConverter.IsLittleEndian) {
                    // On little-endian hosts, copying is done in whole 4-byte words. A count of 3
                    // or 4 is one word, and larger counts are rounded up to the next multiple of
                    // 4. Up to 3 bytes past a+c can be written. Callers advance by c only, so
                    // later output overwrites that surplus.
                    if (c < 5)
                        *((int*)a) = *((int*)b);
                    else {
                        // Example: c = 6 writes two words, 8 bytes, and the caller moves on by 6.
                        byte* d = a + c;
                        while(a < d) {
                            *((int*)a) = *((int*)b);
                            a += 4;
                            b += 4;
                        }
                    }
                }
                else {
                    // The source ends before the destination starts, so the ranges cannot overlap
                    // and a plain forward copy gives the same bytes.
                    if (c > 8 && b + c < a) Copy(a, b, c);
                    else {
                        // Byte-by-byte forward copy. When the source overlaps the destination, it
                        // repeats bytes just written, so a distance of 1 replicates one byte c
                        // times.
                        byte* e = a + c;
                        while(a < e) {
                            *a = *b;
                            a++;
                            b++;
                        }
                    }
                }
            }

            /// <summary>
            /// Reads header word number c: the uint at byte offset b + 4 × c. The array is pinned
            /// only for this read.
            /// </summary>
            unsafe static uint ReadHeaderField(byte[] a, uint b, cmaNX8sWC1RdSJQK0i4 c) {
                uint d = 0;
                fixed(byte* e = a)    d = *((uint*)((int*)(e + b) + (int)c));
                return d;
            }

            /// <summary>
            /// The header field named by this enum value gives the length of the buffer allocated
            /// in Decompress.
            /// </summary>
            public static uint GetDecompressedSize(byte[] a, uint b) 
            { return ReadHeaderField(a, b, cmaNX8sWC1RdSJQK0i4.TmQRgagM8H); }

            /// <summary>
            /// Decompresses the block starting at offset b of a into c and returns the number of
            /// bytes written. c must be at least as long as the length stored in header word 3.
            /// </summary>
            unsafe static uint DecompressCore(byte[] a, uint b, byte[] c) {
                fixed(byte* d = a, e = c) {
                    // f is the header. Input starts 32 bytes after it at i, and output starts at
                    // the beginning of c.
                    byte* f = d + b, i = (f + 32), j = e;
                    uint* k = (uint*)f;
                    // Header word 3 (bytes 12–15) is the decompressed length. l marks the end of
                    // the output.
                    byte* l = e + ReadUInt32((k + 3), 4);
                    // m = 1 means no control flags are left, so the first loop pass loads a
                    // control word.
                    uint m = 1;
                    uint[] n = new uint[] {4, 0, 1, 0, 2, 0, 1, 0, 3, 0, 1, 0, 2, 0, 1, 0};
                    // Once output reaches four bytes short of the end, the main loop hands over to
                    // the byte-wise tail, which writes exactly up to l.
                    byte* o = (l - 4);
                    // Header word 4 (bytes 16–19) equal to 1 marks packed data. Any other value
                    // means the payload is stored as is and copied verbatim.
                    if (ReadUInt32((k + 4), 4) != 1) {
                        Copy(e, f + 32, ReadUInt32((k + 3), 4));
                        return ReadUInt32((k + 3), 4);
                    }
                    else {
                        // Outputs of 4 bytes or fewer have no tokens: the leading control word is
                        // skipped and the rest is copied literally.
                        if (j >= o) {
                            i += 4;
                            while(j < l) {
                                *j = *i;
                                j++;
                                i++;
                            }
                            return (uint)(j-e);
                        }
                        while(true) {
                            // Each control word holds up to 31 flags, consumed from the low bit.
                            // Bit 1 means a back-reference and bit 0 a literal. The highest set
                            // bit stays behind as the value 1 once the flags are used up.
                            if (m == 1) {
                                m = ReadUInt32(i, 4);
                                i += 4;
                            }
                            // Peeks 4 bytes. A token uses 1 to 4 of them, and i moves on only by
                            // the token's real length.
                            uint p = ReadUInt32(i, 4), q, r;
                            if ((m & 1) == 1) {
                                m = m >> 1;
                                // Low bits 00 make a 1-byte token, offset bits 2–7, length 3.
                                // Example: 0x1C copies 3 bytes from 7 bytes back.
                                if ((p & 3) == 0) {
                                    q = ((p & 255 ) >> 2);
                                    CopyOverlapping(j, j-q, 3);
                                    j+=3;
                                    i+=1;
                                }
                                else if ((p & 2) == 0) {
                                    q = ((p & 65535) >> 2);
                                    CopyOverlapping(j, j-q, 3);
                                    j+=3;
                                    i+=2;
                                }
                                else if ((p & 1) == 0) {
                                    q = ((p & 65535) >> 6);
                                    r = ((p >> 2 & 15) + 3);
                                    CopyOverlapping(j, j-q, r);
                                    j+=r;
                                    i+=2;
                                }
                                else if ((p & 4) == 0) {
                                    q = ((p & 16777215) >> 8);
                                    r = ((p >> 3 & 31) + 3);
                                    CopyOverlapping(j, j-q, r);
                                    j+=r;
                                    i+=3;
                                }
                                else if ((p & 8) == 0) {
                                    q = (p >> 15);
                                    r = ((p >> 4 & 2047) + 3);
                                    CopyOverlapping(j, j-q, r);
                                    j+=r;
                                    i+=4;
                                }
                                else {
                                    byte s = (byte)(p >> 16);
                                    r = (p >> 4 & 4095);
                                    Fill(j, s, r);
                                    j+=r;
                                    i+=3;
                                }
                            }
                            else {
                                // Copies 4 literal bytes up front, even when fewer are due. Bytes
                                // beyond the true count are overwritten by the next token.
                                CopyOverlapping(j, i, 4);
                                // n maps the low 4 flags to the number of literals before the next
                                // match flag, up to 4. Example: low flags 1000 give 3 literals,
                                // then m is shifted by 3 so its low bit is the match.
                                j+=(int)n[m & 15];
                                i+=(int)n[m & 15];
                                m >>= (byte)n[m & 15];
                                // The end check sits only after literals, so the switch to the
                                // tail always happens at a literal boundary.
                                if(j >= o) break;
                            }
                        }
                        // Everything left is taken as literal bytes, one at a time, up to the
                        // stored length.
                        while(j < l) {
                            // A spent control word is skipped without being read. 2^31 gives 31
                            // shifts before m is 1 again, the same count as a real word.
                            if (m == 1) {
                                i += 4;
                                m = 2147483648;
                            }
                            *j = *i;
                            j++;
                            i++;
                            m >>= 1;
                        }
                        // Bytes written. The loop above stops at l, so this is the stored length.
                        return (uint)(j-e);
                    }
                }
            }

            /// <summary>
            /// Looks up a public static method by name with one byte[] parameter on the type at
            /// this metadata token, and invokes it with no instance. If the lookup finds nothing,
            /// Invoke is called on null and throws.
            /// </summary>
            internal static object LoadFromBytes(byte[] a) 
            { return Type.GetTypeFromHandle(TokenResolver.ResolveTypeHandle(16777382)).GetMethod((System.String)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8472), new Type[1] { typeof(byte[]) }).Invoke(null, new object[1]{ a}); }

            /// <summary>
            /// Returns null when the stored length is zero, never an empty array. Callers must
            /// check for null.
            /// </summary>
            public static byte[] Decompress(byte[] a, uint b) {
                uint c = GetDecompressedSize(a,b); byte[] d = null;
                if (c != 0) {
                    d = new byte[c];
                    // The length DecompressCore returns is not used. The buffer size set from the
                    // header is what callers get.
                    DecompressCore(a, b, d);
                }
                return d;
            }

            public Decompressor() {}
        }
    }
}
namespace MetadataTokens {
    using System;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.IO;
    using System.IO.Compression;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Linq;
    using System.CodeDom.Compiler;
    using System.Collections.Concurrent;

    /// <summary>
    /// Turns metadata tokens into runtime handles through the handle of this assembly's first
    /// module. Tokens are only meaningful for that module.
    /// </summary>
    internal class TokenResolver {

        internal static ModuleHandle moduleHandle;

        /// <summary>
        /// Returns the <see cref="T:System.RuntimeTypeHandle"></see> for the specified type metadata token.
        /// </summary>
        /// <param name="token">A metadata token.</param>
        /// <returns>A <see cref="T:System.RuntimeTypeHandle"></see> for the type specified by token.</returns>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        internal static RuntimeFieldHandle ResolveFieldHandle(int token) {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        static TokenResolver() {
            // Registration comes before the module handle is cached, so the handler is in place
            // before any token resolved here can trigger a resource lookup.
            EmbeddedResources.ResourceResolver.Register();
            // Taken from the first module only. A token from any other module of the assembly does
            // not resolve correctly here.
            moduleHandle = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
        }
    }
}
internal class AssemblyStartup {
    static AssemblyStartup() {
        // One more place that registers the handler. Repeated calls are harmless because Register
        // keeps a flag.
        EmbeddedResources.ResourceResolver.Register();
    }
}
