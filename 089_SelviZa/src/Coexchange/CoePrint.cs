/*
 * Renders COE objects read through CoeUtils as indented text, either to the console or, through a
 * shared static builder, also into a returned string. PrintCoeFile opens a file, reads each object
 * by position, passes it to PrintObject and releases it. PrintObject prints the object's name and
 * walks its parameters through PrintParam. PrintParam switches on the parameter's CoeType code,
 * prints the type and, when verbose is non-zero, the value, and calls back into PrintObject for
 * nested objects. Every write goes through printf, which always writes to the console and also
 * appends to _BuildString while a string-producing method has set it. Those methods create the
 * builder before printing and set it back to null in a finally block, so later console-only calls
 * no longer append.
 */
using System;
using System.Text;

namespace SelviZa.Coexchange
{

    /// <summary>
    /// CoE printing methods 
    /// 
    /// All methods are write to the console
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public static class CoePrint
    {
        /// <summary>
        /// Maximum number of array elements to print
        /// </summary>
        private const int MAXPRINTLIST = 400;

        /// <summary>
        /// Maximum nesting depth
        /// </summary>
        private const int MAXLEVEL = 15;

        /// <summary>
        /// Indexed directly by the integer from CoepGetBool, so 0 prints false and 1 prints true.
        /// </summary>
        private static readonly string[] BoolVal = { "false", "true" };

        /// <summary>
        /// Shared by every method in the class: when non-null, printf copies its output here.
        /// CoeObjectToString and the string-returning PrintCoeFile set it for the length of one
        /// call and reset it to null in finally.
        /// </summary>
        private static StringBuilder _BuildString;

        /// <summary>
        /// Build the indent string for a nesting level
        /// </summary>
        /// <param name="level"> Parameter level</param>
        /// <returns>Ident string</returns>
        private static string Indent(uint level) { return (new string(' ', (int)(2 * level))); }

        /// <summary>
        /// Convert char value to string
        /// </summary>
        /// <param name="val">char value</param>
        /// <returns>result string</returns>
        private static string CharVal(char val)
        {
            // A non-zero char takes the else branch and prints its code in upper-case hex, for
            // example 'A' (65) prints 41.
            if (val <= 0)
                return String.Format("-{0:x}", -val);
            else
                return String.Format("{0:X}", (int)val);
        }

        /// <summary>
        /// Convert char value to string
        /// </summary>
        /// <param name="val">byte value</param>
        /// <returns>result string</returns>
        private static string UcharVal(byte val)
        {
            // Formats the byte as upper-case hexadecimal without padding, so 10 prints A and 255
            // prints FF.
            return String.Format("{0:X}", (int)val);
        }

        /// <summary>
        /// printf method to write to the console, or to memory if in string build mode
        /// </summary>
        /// <param name="format">Composite format string</param>
        /// <param name="args">Format arguments</param>
        public static void printf(string format, params object[] args)
        {
            // Appends only while a string-building call has set the builder; the console write
            // below happens in both modes.
            if (null != _BuildString)
                _BuildString.AppendFormat(format, args);

            Console.Write(format, args);
        }

        /// <summary>
        /// Print a single COE object, printing its sequence number to the console
        /// </summary>
        /// <param name="pObj">Object pointer</param>
        /// <param name="pos">Sequence number in file</param>
        /// <param name="verbose">0: not print values; non-0: print values</param>
        public static void PrintCoecObject(IntPtr pObj, uint pos, int verbose)
        {
            // The sequence number and ") " go on the same line, so the object name printed next
            // follows it, as in "3) Name".
            printf("\n{0:d}) ", pos);
            // Starts at nesting level 0, so the object's own parameters are indented by two
            // spaces.
            PrintObject(pObj, 0, verbose);
        }

        /// <summary>
        /// Print a single COE object, and all its contained parameters, and contained objects
        /// </summary>
        /// <param name="pObj">Object pointer</param>
        /// <param name="level">Level or nesting</param>
        /// <param name="verbose">0: not print values; non-0: print values</param>
        public static void PrintObject(IntPtr pObj, uint level, int verbose)
        {
            // A null handle prints nothing, which also covers a nested object handle that came
            // back empty.
            if (IntPtr.Zero == pObj)
                return;

            // Bounds recursion at MAXLEVEL (15) so deeply nested objects cannot recurse without
            // end; an object past that depth is skipped entirely, name included.
            if (level > MAXLEVEL)
                return;

            // The name ends the line that the caller started, for example after "3) " or after
            // "child : " when the object is printed as a parameter.
            printf("{0}\n", CoeUtils.CoeoGetName(pObj));

            //  print all parameters that belong to this object
            uint nPar;
            // The count comes back through an out parameter, and its return value is not checked
            // here.
            CoeUtils.CoeoGetParamCount(pObj, out nPar);

            // Parameters are fetched by index from 0 to nPar - 1 and printed one level deeper than
            // the object, so each level adds two more spaces through Indent.
            for (uint n = 0; n < nPar; ++n)
            {
                PrintParam(CoeUtils.CoeoGetParam(pObj, n), level + 1, verbose);
            }
        }

        /// <summary>
        /// Print a single CoE parameter to the console
        /// </summary>
        /// <param name="pParam">Param pointer</param>
        /// <param name="level">Nesting level</param>
        /// <param name="verbose">0: not print values; non-0: print values</param>
        public static void PrintParam(IntPtr pParam, uint level, int verbose)
        {
            // A null parameter handle prints nothing, not even an indent.
            if (IntPtr.Zero == pParam)
                return;

            int type;

            CoeUtils.CoepGetType(pParam, out type);
            // Every type first prints its indent and name: at level 2, a parameter named Size
            // starts with four spaces and then "Size : ". The type name follows, and the value
            // only in verbose mode.
            printf("{0}{1} : ", Indent(level), CoeUtils.CoepGetName(pParam));

            switch (type)
            {
                case CoeType.COE_BOOL:
                    {
                        int val;
                        CoeUtils.CoepGetBool(pParam, out val);
                        printf("{0}", "bool");
                        // Without verbose only the type name is printed, and the value is never
                        // read out.
                        if (0 != verbose)
                            printf(" = {0}\n", BoolVal[val]);
                    }
                    break;

                case CoeType.COE_CHAR:
                    {
                        char val;
                        CoeUtils.CoepGetChar(pParam, out val);
                        printf("{0}", "char");
                        if (0 != verbose)
                            printf(" = {0}\n", CharVal(val));
                    }
                    break;

                case CoeType.COE_UCHAR:
                    {
                        byte val;
                        CoeUtils.CoepGetUchar(pParam, out val);
                        printf("{0}", "uchar");
                        if (0 != verbose)
                            printf(" = {0}\n", UcharVal(val));
                    }
                    break;

                case CoeType.COE_SHORT:
                    {
                        short val;
                        CoeUtils.CoepGetShort(pParam, out val);
                        printf("{0}", "short");
                        // Integer values print in plain decimal with the default format.
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_USHORT:
                    {
                        ushort val;
                        CoeUtils.CoepGetUshort(pParam, out val);
                        printf("{0}", "ushort");
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_INT:
                    {
                        int val;
                        CoeUtils.CoepGetInt(pParam, out val);
                        printf("{0}", "int");
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_UINT:
                    {
                        uint val;
                        CoeUtils.CoepGetUint(pParam, out val);
                        printf("{0}", "uint");
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_LONG:
                    {
                        int val;
                        CoeUtils.CoepGetLong(pParam, out val);
                        printf("{0}", "long");
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_ULONG:
                    {
                        uint val;
                        CoeUtils.CoepGetUlong(pParam, out val);
                        printf("{0}", "ulong");
                        if (0 != verbose)
                            printf(" = {0}\n", val);
                    }
                    break;

                case CoeType.COE_FLOAT:
                    {
                        float val;
                        CoeUtils.CoepGetFloat(pParam, out val);
                        printf("{0}", "float");
                        // Floats and doubles print with five decimal places, so 1.5 shows as
                        // 1.50000.
                        if (0 != verbose)
                            printf(" = {0:f5}\n", val);
                    }
                    break;

                case CoeType.COE_DOUBLE:
                    {
                        double val;
                        CoeUtils.CoepGetDouble(pParam, out val);
                        printf("{0}", "double");
                        if (0 != verbose)
                            printf(" = {0:f5}\n", val);
                    }
                    break;

                case CoeType.COE_STRING:
                    {
                        string val;
                        CoeUtils.CoepGetString(pParam, out val);
                        printf("{0}", "string");
                        // Strings are wrapped in square brackets so leading or trailing spaces
                        // stay visible and an empty string shows as [].
                        if (0 != verbose)
                            printf(" = [{0}]\n", val);
                    }
                    break;

                case CoeType.COE_OBJECT:
                    {
                        IntPtr val;
                        // A zero return from the lookup leaves the line after " : " with no object
                        // printed.
                        if (0 == CoeUtils.CoepGetCoecObject(pParam, out val))
                            break;
                        // The nested object is printed at the same level as this parameter: its
                        // name continues the current line and its parameters go one level deeper.
                        PrintObject(val, level, verbose);
                        return;
                    }

                case CoeType.COE_BOOL_ARRAY:
                    break;

                case CoeType.COE_CHAR_ARRAY:
                    {
                        char[] val;
                        // A zero return from the getter treats the array as empty, so val is not
                        // read. Otherwise the count is the full array length before any capping.
                        var cnt = (0 != CoeUtils.CoepGetCharArray(pParam, out val)) ? val.Length : 0;
                        // The header shows the element type and total length, for example
                        // "char[25]", even when fewer elements are printed.
                        printf("{0}[{1}]", "char", cnt);
                        if (0 != verbose) {
                            // Fewer than 10 elements stay on the header line; 10 or more start on
                            // a new line indented one level deeper.
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            // At most MAXPRINTLIST (400) elements are printed, so a 1000-element
                            // array shows only its first 400.
                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", CharVal(val[n]));

                                // Wraps after every 20 elements but not after the last one: with
                                // 45 elements, breaks follow elements 20 and 40, and the final 5
                                // stay on the third line.
                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        // A count equal to MAXPRINTLIST at this point ends with "..." instead of a
                        // plain newline. This check sits outside the verbose block, so it runs in
                        // both modes.
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_UCHAR_ARRAY:
                    {
                        byte[] val;
                        // Same layout as the char array case, with each byte shown in upper-case
                        // hex through UcharVal.
                        var cnt = (0 != CoeUtils.CoepGetUcharArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "uchar", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", UcharVal(val[n]));

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_SHORT_ARRAY:
                    {
                        short[] val;
                        // Integer arrays use the same capping and 20-per-line wrapping, printing
                        // each value in decimal.
                        var cnt = (0 != CoeUtils.CoepGetShortArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "short", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_USHORT_ARRAY:
                    {
                        ushort[] val;
                        var cnt = (0 != CoeUtils.CoepGetUshortArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "ushort", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_INT_ARRAY:
                    {
                        int[] val;
                        var cnt = (0 != CoeUtils.CoepGetIntArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "int", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_UINT_ARRAY:
                    {
                        uint[] val;
                        var cnt = (0 != CoeUtils.CoepGetUintArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "uint", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_LONG_ARRAY:
                    {
                        int[] val;
                        var cnt = (0 != CoeUtils.CoepGetLongArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "long", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_ULONG_ARRAY:
                    {
                        uint[] val;
                        var cnt = (0 != CoeUtils.CoepGetUlongArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "ulong", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 20 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_FLOAT_ARRAY:
                    {
                        float[] val;
                        var cnt = (0 != CoeUtils.CoepGetFloatArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "float", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                // Floating-point elements print with four decimals, so 0.5 shows
                                // as 0.5000.
                                printf("{0:f4} ", val[n]);

                                // Floating-point arrays wrap every 10 elements instead of 20, so
                                // 25 values take three lines of 10, 10 and 5.
                                if ((n + 1 < cnt) && ((n + 1) % 10 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                case CoeType.COE_DOUBLE_ARRAY:
                    {
                        double[] val;
                        var cnt = (0 != CoeUtils.CoepGetDoubleArray(pParam, out val)) ? val.Length : 0;
                        printf("{0}[{1}]", "double", cnt);
                        if (0 != verbose)
                        {
                            if (cnt < 10)
                                printf(" = ");
                            else
                                printf(" = \n{0}", Indent(level + 1));

                            cnt = (cnt > MAXPRINTLIST) ? MAXPRINTLIST : cnt;
                            for (var n = 0; n < cnt; ++n)
                            {
                                printf("{0:f4} ", val[n]);

                                if ((n + 1 < cnt) && ((n + 1) % 10 == 0))
                                    printf("\n{0}", Indent(level + 1));
                            }
                        }
                        if (cnt == MAXPRINTLIST)
                            printf("...\n");
                        else
                            printf("\n");
                    }
                    break;

                default:
                    // Any type code not matched above prints *error* in place of the type name.
                    printf("*error*\n");
                    break;
            }
        }

        /// <summary>
        /// Print the contents on an entire COE file to the console
        /// </summary>
        /// <param name="filename">Filename</param>
        public static void PrintCoeFile(string filename)
        {
            // A zero handle means the open failed. The message goes through printf, so it is also
            // captured if a builder is active.
            IntPtr pCoe = CoeUtils.CoerOpen(filename);

            if (IntPtr.Zero == pCoe)
            {
                printf("Fail to open COE file {0}\n", filename);
                return;
            }

            uint cnt;
            CoeUtils.CoerGetObjectCount(pCoe, out cnt);

            // Objects are read by position from 0 to cnt - 1. A position whose read returns zero
            // is skipped without printing its number, so printed numbers can have gaps.
            for (uint nPos = 0; nPos < cnt; ++nPos)
            {
                var obj = CoeUtils.CoerReadObject(pCoe, nPos);
                if (IntPtr.Zero == obj) continue;
                printf("\n{0:d}) ", nPos);
                // Always verbose (1) here, so every value is printed.
                PrintObject(obj, 0, 1);
                // Each object is released with CoeoUnRef right after printing; the reader itself
                // is closed only after the loop.
                CoeUtils.CoeoUnRef(ref obj);
            }
            CoeUtils.CoerClose(ref pCoe);
        }

        /// <summary>
        /// Print a CoE object to a string (and can include the full object heirarchy as required)
        /// </summary>
        /// <param name="pObj">COE object</param>
        /// <returns>string text of the object</returns>
        public static string CoeObjectToString(IntPtr pObj)
        {
            // A null handle returns an empty string without touching the builder.
            if (pObj == IntPtr.Zero) return "";

            try
            {
                // The builder must be set before PrintObject runs, because printf appends only
                // while it is non-null; output still reaches the console as well.
                _BuildString = new StringBuilder(4096);
                PrintObject(pObj, 0, 1);
                return _BuildString.ToString();
            }
            finally
            {
                // Resetting in finally ensures later console-only printing stops appending, even
                // if printing throws.
                _BuildString = null;
            }
        }


        /// <summary>
        /// Prints every object of a file into a string and returns it, or returns an error message
        /// if the file cannot be opened or processing throws. When suppressHeader is true, objects
        /// whose names begin with Header, Layer or ModelSpace are skipped. A non-null prefix is
        /// printed before each remaining object, and all output also reaches the console through
        /// printf.
        /// </summary>
        public static string PrintCoeFile ( string prefix, string filename, bool suppressHeader )
        {
            IntPtr pCoe = CoeUtils.CoerOpen ( filename );

            // Fails before the builder is created, so this message is returned without being
            // printed.
            if ( IntPtr.Zero == pCoe )
                return String.Format ( "Fail to open COE file {0}\n", filename );

            // Created just before try, so the finally block that clears it covers every path after
            // a successful open.
            _BuildString = new StringBuilder ( 4096 );
            try
            {
                uint cnt;
                CoeUtils.CoerGetObjectCount ( pCoe, out cnt );

                for ( uint nPos = 0; nPos < cnt; ++nPos )
                {
                    var obj = CoeUtils.CoerReadObject ( pCoe, nPos );
                    // Positions whose read returns zero are skipped, and no prefix is printed for
                    // them.
                    if ( IntPtr.Zero == obj ) continue;

                    if ( suppressHeader )
                    {
                        string objName = CoeUtils.CoeoGetName ( obj );
                        // Each comparison checks only the first 6, 5 or 10 characters, so names
                        // such as HeaderInfo or Layer2 are skipped too, while a shorter name like
                        // Head does not match.
                        if ( String.Compare ( objName, 0, "Header", 0, 6 ) == 0 ||
                             String.Compare ( objName, 0, "Layer", 0, 5 ) == 0 ||
                             String.Compare ( objName, 0, "ModelSpace", 0, 10 ) == 0 )
                        {
                            // A skipped object is still released before moving on.
                            CoeUtils.CoeoUnRef ( ref obj );
                            continue;
                        }
                    }

                    // The prefix is passed to printf as the format string with no arguments, so
                    // braces in it are read as format placeholders.
                    if ( prefix != null )
                        printf ( prefix );
                    // Unlike the one-argument overload, no sequence number is printed; the prefix,
                    // if any, takes its place.
                    PrintObject ( obj, 0, 1 );
                    CoeUtils.CoeoUnRef ( ref obj );
                }
                // On success the reader is closed inside try; the catch block closes it on the
                // exception path.
                CoeUtils.CoerClose ( ref pCoe );

                // Returns everything printf appended during this call.
                return _BuildString.ToString ();
            }
            catch ( Exception )
            {
                // An exception from reading or printing closes the reader and returns a failure
                // message instead of the partial text.
                CoeUtils.CoerClose ( ref pCoe );
                return String.Format ( "Fail to process COE file {0}\n", filename );
            }
            finally
            {
                // Clears the shared builder on every path after it was created, including the
                // exception path.
                _BuildString = null;
            }
        }
    }
}
