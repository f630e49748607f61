/*
 * Declares P/Invoke entry points into the native library named by TelvevelCoe, and adds managed
 * wrappers where the raw signatures return pointers. Callers open a reader or writer handle, reach
 * objects by position, by name or in sequence, and build or inspect objects and their typed, named
 * parameters, all held as opaque IntPtr handles. String results arrive as char pointers, which the
 * wrappers copy with Marshal.PtrToStringAnsi, giving null for a null pointer. Array getters
 * receive a native buffer pointer and an element count, then copy each element into a new managed
 * array through unsafe pointer reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SelviZa.Coexchange
{
    /// <summary>
    /// This class contains the unmanaged entry points to the native code.  Where the native
    /// functions take or return parameters that do not marshal directly, managed overloads
    /// are provided.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CoeUtils
    {
        ///////////////////////////////
        //
        //  Const
        //
        ///////////////////////////////

        public const string TelvevelCoe = "Coe90.DLL";

        /// <summary>
        /// Status codes used by the native functions and by the managed wrappers below. Every check
        /// in this class compares against COE_SUCCESS, so any value other than 1 counts as failure.
        /// The array wrappers turn every non-success result into COE_FAILURE, which means 0.
        /// </summary>
        public const int COE_SUCCESS = 1;
        public const int COE_FAILURE = 0;



        ///////////////////////////////
        //
        //  DllImports
        //
        ///////////////////////////////


        [DllImport(TelvevelCoe, EntryPoint = "CoeInit", CharSet = CharSet.Ansi)]
        public static extern int CoeInit(string lic_name, string lic_ver, uint[] data);

        /// <summary>
        /// Kept private because it returns a raw ANSI char pointer; callers use the CoecLastError
        /// wrapper, which turns a null pointer into a null string.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoecLastError", CharSet = CharSet.Ansi)]
        private static extern IntPtr CoecLastErrorInternal();

        /// <summary>
        /// CharSet.Unicode passes the path as UTF-16 to the wide entry point, so file names with
        /// characters outside the ANSI code page reach the native side intact. The ANSI imports
        /// below convert their string arguments to the system code page instead.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerOpenW", CharSet = CharSet.Unicode)]
        public static extern IntPtr CoerOpen(string filename);


        /// <summary>
        /// The handle is passed by reference, so the native function gets the address of the
        /// caller's variable and can overwrite it. Callers should read the variable again after the
        /// call rather than keep a copy of the old value.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerClose")]
        public static extern int CoerClose(ref IntPtr ppRdr);

        /// <summary>
        /// The count is written through the out parameter, and the int return value is a status
        /// code to compare with COE_SUCCESS.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerGetObjectCount")]
        public static extern int CoerGetObjectCount(IntPtr pRdr, out uint pCount);

        /// <summary>
        /// Returns a handle for the object at index pos; a zero IntPtr is the only failure signal
        /// this signature can carry.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerReadObject")]
        public static extern IntPtr CoerReadObject(IntPtr pRdr, uint pos);

        /// <summary>
        /// Counts only the objects whose name matches; the name is marshalled as an ANSI string.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerGetNamedObjectCount", CharSet = CharSet.Ansi)]
        public static extern int CoerGetNamedObjectCount(IntPtr pRdr, string name, out uint pCount);

        /// <summary>
        /// The argument n selects among objects that share the same name, so it pairs with the
        /// count from CoerGetNamedObjectCount.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerReadNamedObject", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoerReadNamedObject(IntPtr pRdr, string name, uint n);

        /// <summary>
        /// Takes no index, so the position it reads from is kept inside the reader handle between
        /// calls.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoerReadObjectSequentially")]
        public static extern IntPtr CoerReadObjectSequentially(IntPtr pRdr);

        /// <summary>
        /// Wide-character entry point, like CoerOpen, so the file name is marshalled as UTF-16.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoewOpenW", CharSet = CharSet.Unicode)]
        public static extern IntPtr CoewOpen(string filename);

        /// <summary>
        /// The writer handle is passed by reference in the same way as in CoerClose, so the native
        /// call may overwrite the caller's variable.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoewClose")]
        public static extern int CoewClose(ref IntPtr ppWrt);

        /// <summary>
        /// The position is written through the out parameter; the int return value is only a
        /// status.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoewNextObjectPosition")]
        public static extern int CoewNextObjectPosition(IntPtr pWrt, out uint pCount);

        /// <summary>
        /// Takes an object handle, such as one from CoeoCreate or CoeoCreateNamed, and returns a
        /// status.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoewWriteObject")]
        public static extern int CoewWriteObject(IntPtr pWrt, IntPtr pObject);



        /// <summary>
        /// Returns a new object handle with no name; CoeoCreateNamed sets the name at creation
        /// time.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoCreate")]
        public static extern IntPtr CoeoCreate();

        [DllImport(TelvevelCoe, EntryPoint = "CoeoCreateNamed", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoeoCreateNamed(string name);

        /// <summary>
        /// Takes the handle by value and returns a status. CoeoUnRef, the matching call, takes the
        /// handle by reference instead.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoRef")]
        public static extern int CoeoRef(IntPtr pObject);

        /// <summary>
        /// By reference, so the native side may overwrite the caller's handle variable during the
        /// call.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoUnRef")]
        public static extern int CoeoUnRef(ref IntPtr ppObject);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoReset")]
        public static extern int CoeoReset(IntPtr pObject);

        /// <summary>
        /// Returns the raw name pointer; use CoeoGetName to obtain the name as a string.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoGetName", CharSet = CharSet.Ansi)]
        private static extern IntPtr CoeoGetNameInternal(IntPtr pObject);

        /// <summary>
        /// The name is converted to an ANSI string for the call; characters that cannot be encoded
        /// in the current code page will not arrive unchanged.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoSetName", CharSet = CharSet.Ansi)]
        public static extern int CoeoSetName(IntPtr pObject, string name);

        /// <summary>
        /// Both arguments are native handles: an object handle and a parameter handle from one of
        /// the CoepCreateFrom functions.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoAddOrReplaceParam")]
        public static extern int CoeoAddOrReplaceParam(IntPtr pObject, IntPtr pParam);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoAddParam")]
        public static extern int CoeoAddParam(IntPtr pObject, IntPtr pParam);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoDeleteNamedParam", CharSet = CharSet.Ansi)]
        public static extern int CoeoDeleteNamedParam(IntPtr pObject, string name);

        /// <summary>
        /// Unlike CoeoDeleteNamedParam, this takes the parameter handle by reference, so the
        /// caller's variable may be overwritten.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoDeleteParam")]
        public static extern int CoeoDeleteParam(IntPtr pObject, ref IntPtr ppParam);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoGetParamCount")]
        public static extern int CoeoGetParamCount(IntPtr pObject, out uint pCount);

        /// <summary>
        /// Positional access to parameters; valid positions follow from the count returned by
        /// CoeoGetParamCount.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoeoGetParam")]
        public static extern IntPtr CoeoGetParam(IntPtr pObject, uint pos);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoGetNamedParamCount", CharSet = CharSet.Ansi)]
        public static extern int CoeoGetNamedParamCount(IntPtr pObject, string name, out uint pCount);

        [DllImport(TelvevelCoe, EntryPoint = "CoeoGetNamedParam", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoeoGetNamedParam(IntPtr pObject, string name, uint pos);



        /// <summary>
        /// Native boolean as int. The managed bool overload further down maps true to 1 and false
        /// to 0.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromBool", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromBool(string name, int val);

        /// <summary>
        /// With CharSet.Ansi, a C# char argument is marshalled as a single ANSI byte rather than a
        /// 2-byte UTF-16 unit.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromChar", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromChar(string name, char val);

        /// <summary>
        /// A byte argument passes straight through as an unsigned 8-bit value.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUchar", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUchar(string name, byte val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromShort", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromShort(string name, short val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUshort", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUshort(string name, ushort val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromInt", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromInt(string name, int val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUint", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUint(string name, uint val);

        /// <summary>
        /// Declared with a 32-bit int, so values for this entry point pass as 32 bits; the Ulong
        /// variants use a 32-bit uint in the same way.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromLong", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromLong(string name, int val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUlong", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUlong(string name, uint val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromFloat", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromFloat(string name, float val);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromDouble", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromDouble(string name, double val);

        /// <summary>
        /// Wraps an existing object handle in a named parameter.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromCoecObject", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromCoecObject(string name, IntPtr pVal);

        /// <summary>
        /// Both the name and the value are marshalled as ANSI strings.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromString", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromString(string name, string p_val);

        /// <summary>
        /// The array is pinned or copied for the call, and size tells the native side how many
        /// elements to read; the managed overloads pass the array length here.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromCharArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromCharArray(string name, char[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUcharArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUcharArray(string name, byte[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromShortArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromShortArray(string name, short[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUshortArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUshortArray(string name, ushort[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromIntArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromIntArray(string name, int[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUintArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUintArray(string name, uint[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromLongArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromLongArray(string name, int[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromUlongArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromUlongArray(string name, uint[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromFloatArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromFloatArray(string name, float[] pVal, uint size);

        [DllImport(TelvevelCoe, EntryPoint = "CoepCreateFromDoubleArray", CharSet = CharSet.Ansi)]
        public static extern IntPtr CoepCreateFromDoubleArray(string name, double[] pVal, uint size);



        /// <summary>
        /// Parameter counterpart of CoeoRef: takes the handle by value and returns a status.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepRef")]
        public static extern int CoepRef(IntPtr pParam);

        /// <summary>
        /// By reference, like CoeoUnRef, so the caller's handle variable may be overwritten.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepUnRef")]
        public static extern int CoepUnRef(ref IntPtr ppParam);

        /// <summary>
        /// Returns the raw name pointer; use CoepGetName to obtain the name as a string.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetName", CharSet = CharSet.Ansi)]
        private static extern IntPtr CoepGetNameInternal(IntPtr pParam);

        /// <summary>
        /// The type code is written through the out int; its values are defined by the native
        /// library.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetType")]
        public static extern int CoepGetType(IntPtr pParam, out int pType);

        /// <summary>
        /// Element count of an array parameter, returned through the out uint.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetArraySize")]
        public static extern int CoepGetArraySize(IntPtr pParam, out uint pSize);



        /// <summary>
        /// The value comes back as an int through the out parameter; no managed bool overload is
        /// provided for reading.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetBool")]
        public static extern int CoepGetBool(IntPtr pParam, out int pVal);

        /// <summary>
        /// CharSet.Ansi makes the out char a single byte on the native side, widened to a C# char.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetChar", CharSet = CharSet.Ansi)]
        public static extern int CoepGetChar(IntPtr pParam, out char pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUchar")]
        public static extern int CoepGetUchar(IntPtr pParam, out byte pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetShort")]
        public static extern int CoepGetShort(IntPtr pParam, out short pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUshort")]
        public static extern int CoepGetUshort(IntPtr pParam, out ushort pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetInt")]
        public static extern int CoepGetInt(IntPtr pParam, out int pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUint")]
        public static extern int CoepGetUint(IntPtr pParam, out uint pVal);

        /// <summary>
        /// Reads into a 32-bit int, matching the int used in CoepCreateFromLong.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetLong")]
        public static extern int CoepGetLong(IntPtr pParam, out int pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUlong")]
        public static extern int CoepGetUlong(IntPtr pParam, out uint pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetFloat")]
        public static extern int CoepGetFloat(IntPtr pParam, out float pVal);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetDouble")]
        public static extern int CoepGetDouble(IntPtr pParam, out double pVal);

        /// <summary>
        /// Returns the raw string pointer; use CoepGetString to obtain the value as a string.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetString", CharSet = CharSet.Ansi)]
        private static extern int CoepGetStringInternal(IntPtr pParam, out IntPtr ppVal);

        /// <summary>
        /// Returns, through the out parameter, the object handle stored in a parameter, which is
        /// the reverse of CoepCreateFromCoecObject.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetCoecObject")]
        public static extern int CoepGetCoecObject(IntPtr pParam, out IntPtr pVal);


        ////  These can't marshal.  Use Unsafe Pointers.
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetCharArray")]
        public static extern int CoepGetCharArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        /// <summary>
        /// Like every raw array getter here, this returns a native buffer pointer and an element
        /// count; the managed overload with an out array copies the data out.
        /// </summary>
        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUcharArray")]
        public static extern int CoepGetUcharArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetShortArray")]
        public static extern int CoepGetShortArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUshortArray")]
        public static extern int CoepGetUshortArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetIntArray")]
        public static extern int CoepGetIntArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUintArray")]
        public static extern int CoepGetUintArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetLongArray")]
        public static extern int CoepGetLongArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetUlongArray")]
        public static extern int CoepGetUlongArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetFloatArray")]
        public static extern int CoepGetFloatArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);

        [DllImport(TelvevelCoe, EntryPoint = "CoepGetDoubleArray")]
        public static extern int CoepGetDoubleArray(IntPtr pParam, ref IntPtr pVal, out uint pSize);


        /// <summary>
        /// Finds the actual string from the char ptr.  When using touching the pointer always 
        ///  needs to be checked for null before doing anything.
        /// </summary>
        public static string CoecLastError()
        {
            // Fetches the native error text pointer; a zero pointer is treated as meaning no
            // message.
            IntPtr strPtr = CoecLastErrorInternal();
            // PtrToStringAnsi is never called with a zero pointer, so a missing message becomes a
            // null string instead of an empty one.
            if (strPtr != IntPtr.Zero)
            {
                // Copies characters up to the first null terminator into a new managed string; the
                // native buffer is not released here.
                return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(strPtr);
            }
            // Callers must handle null, which means the native side returned no message.
            return null;
        }


        ////////////////////////////
        //
        // Object functions
        ////////////////////////////


        public static string CoeoGetName(IntPtr pObject)
        {
            // Same pattern as CoecLastError: the raw pointer is checked before any copy is made.
            IntPtr strPtr = CoeoGetNameInternal(pObject);
            if (strPtr != IntPtr.Zero)
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(strPtr);
            }
            // Null here means the native call returned a zero pointer, for example for an object
            // that has no name.
            return null;
        }


        ////////////////////////////
        //
        // COEP Creator Functions
        ////////////////////////////


        /// <summary>
        /// The CoepCreateFromBool function creates a named boolean parameter.
        /// </summary>
        public static IntPtr CoepCreateFromBool(string name, bool val)
        {
            // The explicit int argument picks the extern overload; passing the bool through
            // unchanged would call this same method again. For example, false gives 0 and true
            // gives 1.
            return CoepCreateFromBool(name, val == true ? 1 : 0);
        }


        public static IntPtr CoepCreateFromIntArray(string name, System.Collections.Generic.ICollection<int> pArray)
        {
            // The native call needs a contiguous array, so the collection is first copied into one
            // of exactly Count elements. An empty collection gives a zero-length array and a size
            // of 0, and a null collection throws on reading Count.
            int[] tmp = new int[pArray.Count];
            pArray.CopyTo(tmp, 0);
            // Arguments of type int[] and uint select the extern overload rather than this
            // ICollection overload.
            return CoepCreateFromIntArray(name, tmp, (uint)tmp.Length);
        }


        public static IntPtr CoepCreateFromUintArray(string name, System.Collections.Generic.ICollection<uint> pArray)
        {
            // Same copy-then-call pattern as the int version, so any ICollection such as a List or
            // HashSet can be passed in.
            uint[] tmp = new uint[pArray.Count];
            pArray.CopyTo(tmp, 0);
            return CoepCreateFromUintArray(name, tmp, (uint)tmp.Length);
        }


        public static IntPtr CoepCreateFromFloatArray(string name, System.Collections.Generic.ICollection<float> pArray)
        {
            // The copy keeps the collection's enumeration order, which becomes the element order
            // on the native side.
            float[] tmp = new float[pArray.Count];
            pArray.CopyTo(tmp, 0);
            return CoepCreateFromFloatArray(name, tmp, (uint)tmp.Length);
        }


        public static IntPtr CoepCreateFromDoubleArray(string name, System.Collections.Generic.ICollection<double> pArray)
        {
            // The tmp.Length cast to uint cannot overflow, because array lengths are never
            // negative.
            double[] tmp = new double[pArray.Count];
            pArray.CopyTo(tmp, 0);
            return CoepCreateFromDoubleArray(name, tmp, (uint)tmp.Length);
        }


        /// <summary>
        /// Finds the actual string from the char ptr.  When using touching the pointer always 
        ///  needs to be checked for null before doing anything.
        /// </summary>
        public static string CoepGetName(IntPtr pObject)
        {
            // Same null-checked pattern as CoeoGetName, applied to a parameter handle.
            IntPtr strPtr = CoepGetNameInternal(pObject);
            if (strPtr != IntPtr.Zero)
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(strPtr);
            }
            return null;
        }


        /// <summary>
        /// Finds the actual value of the string as a string.  If the string is null then a null string is returned.
        /// This function is provided to marshal the string when the native code will not.
        /// </summary>
        public static System.Int32 CoepGetString(IntPtr pParam, out string pVal)
        {
            IntPtr outPtr;
            // The raw call returns a status and writes the string pointer through outPtr; the
            // pointer is only read when the status is COE_SUCCESS.
            int returnVal = CoepGetStringInternal(pParam, out outPtr);

            if (COE_SUCCESS == returnVal)
            {
                // PtrToStringAnsi returns null for a zero pointer, so a successful call that holds
                // no string still gives pVal as null and not as an error.
                string str = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(outPtr);
                pVal = str;
                return returnVal;
            }
            else
            {
                // On failure the raw status is returned unchanged, not folded into COE_FAILURE as
                // the array wrappers do, and pVal is set to null.
                pVal = null;
                return returnVal;
            }
        }


        /// <summary>
        /// This is a supporting function used to marshal a character array when CoepGetCharArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetCharArray(IntPtr pParam, out char[] pArray)
        {
            // Starts at zero because the native call receives this variable by reference and
            // writes the buffer address into it.
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            // The argument types ref IntPtr and out uint select the extern overload, so this is
            // not a recursive call. Only COE_SUCCESS leads to the copy; any other status falls
            // through to the failure path.
            if (COE_SUCCESS == CoepGetCharArray(pParam, ref ptrPvalue, out size))
            {
                // One managed element per native element; a size of 0 gives an empty array and the
                // loop does not run.
                pArray = new char[size];
                // The native buffer holds single-byte ANSI chars, so it is read a byte at a time
                // and each byte is widened to a C# char.
                byte* pVal = (byte*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    // The cast widens the byte value directly, without code-page decoding; for
                    // example, byte 200 becomes char U+00C8.
                    pArray[i] = (char)*(pVal + i);
                }

                return COE_SUCCESS;
            }

            // Failure gives a null array and COE_FAILURE, whatever non-success status the native
            // call returned.
            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal a byte array when CoepGetUcharArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetUcharArray(IntPtr pParam, out byte[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetUcharArray(pParam, ref ptrPvalue, out size))
            {
                // The bytes are copied into a new managed array, so the returned array does not
                // alias the native buffer.
                pArray = new byte[size];
                byte* pVal = (byte*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    // Byte-for-byte copy with no conversion, reading the element at offset i from
                    // the buffer start.
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal a short array when CoepGetShortArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetShortArray(IntPtr pParam, out short[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetShortArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new short[size];
                // Typing the pointer as short* makes pVal + i advance 2 bytes per step, so element
                // 3 is read at byte offset 6.
                short* pVal = (short*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    // Reads use the process's native byte order; no byte swapping is done.
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal an unsigned short array when CoepGetUshortArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetUshortArray(IntPtr pParam, out ushort[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetUshortArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new ushort[size];
                // Reinterprets the buffer as 16-bit unsigned values, so element i starts at byte
                // offset 2*i.
                ushort* pVal = (ushort*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal an int array when CoepGetIntArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetIntArray(IntPtr pParam, out int[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetIntArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new int[size];
                // With int*, each step is 4 bytes; element 5 is read at byte offset 20.
                int* pVal = (int*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal an unsigned int array when CoepGetUintArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetUintArray(IntPtr pParam, out uint[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetUintArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new uint[size];
                // Same layout as the int case, but the 4-byte values are read as unsigned.
                uint* pVal = (uint*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal a long array when CoepGetLongArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetLongArray(IntPtr pParam, out int[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetLongArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new int[size];
                // Native long elements are read as 4-byte ints, matching the int[] used when
                // creating the parameter.
                int* pVal = (int*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal an unsigned long array when CoepGetUlongArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetUlongArray(IntPtr pParam, out uint[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetUlongArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new uint[size];
                // Reads 4-byte unsigned elements, matching the uint[] accepted by
                // CoepCreateFromUlongArray.
                uint* pVal = (uint*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal a float array when CoepGetFloatArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetFloatArray(IntPtr pParam, out float[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetFloatArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new float[size];
                // Reads 4-byte IEEE floats in place; the bit patterns are copied unchanged,
                // including NaN and infinities.
                float* pVal = (float*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            pArray = null;
            return COE_FAILURE;
        }


        /// <summary>
        /// This is a supporting function used to marshal a double array when CoepGetDoubleArray native
        /// library function will not.
        /// </summary>
        public static unsafe int CoepGetDoubleArray(IntPtr pParam, out double[] pArray)
        {
            IntPtr ptrPvalue = IntPtr.Zero;
            uint size;

            if (COE_SUCCESS == CoepGetDoubleArray(pParam, ref ptrPvalue, out size))
            {
                pArray = new double[size];
                // With double*, each step is 8 bytes, so element 2 is read at byte offset 16.
                double* pVal = (double*)ptrPvalue;
                for (int i = 0; i < (int)size; ++i)
                {
                    pArray[i] = *(pVal + i);
                }

                return COE_SUCCESS;
            }

            // As in the other array getters, pArray is always assigned on both paths, which the
            // out parameter requires.
            pArray = null;
            return COE_FAILURE;
        }

    }
}
