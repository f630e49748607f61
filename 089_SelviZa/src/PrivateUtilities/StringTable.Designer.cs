namespace SelviZa.PrivateUtilities
{

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringTable
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        private static global::System.Globalization.CultureInfo _debugCulture;


        /// <summary>
        /// Initializes a new instance of the <see cref="StringTable" />.
        /// </summary>
        internal StringTable()
        {

        }

        internal static object InternalSyncObject
        {
            get
            {
                if (ReferenceEquals(_internalSyncObject, null))
                {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }

                return _internalSyncObject;
            }
        }


        /// <summary>
        /// Gets the cached <see cref="global::System.Resources.ResourceManager" /> instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        if (ReferenceEquals(_resourceManager, null))
                        {
                            global::System.Threading.Interlocked.Exchange(
                                ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.PrivateUtilities.StringTable", typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }


        /// <summary>
        /// Gets or sets the culture (locale) information to be used when debugging. This property
        /// overrides the <c>Culture</c> property when formatting resources. When this property is not
        /// specified, <c>ResourceManager</c> will default to a locale specified by the running machine.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug
        {
            get
            {
                if (ReferenceEquals(_debugCulture, null))
                {
                    return new global::System.Globalization.CultureInfo("");
                }
                else
                {
                    return _debugCulture;
                }
            }
            set
            {
                _debugCulture = value;
            }
        }


        /// <summary>
        /// Gets or sets the culture (locale) information to be used when formatting resources. When this property is not
        /// specified, <c>ResourceManager</c> will default to a locale specified by the running machine.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                if (ReferenceEquals(_resourceCulture, null)) { return global::System.Globalization.CultureInfo.CurrentUICulture; }
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }


        /// <summary>
        /// BadUrl
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple BadUrl
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "BadUrl");
            }
        }


        /// <summary>
        /// No base directory names specified.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple BaseNamesRequired
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "BaseNamesRequired");
            }
        }


        /// <summary>
        /// Cannot read from the data stream.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple CannotReadFromStream
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "CannotReadFromStream");
            }
        }


        /// <summary>
        /// Cannot seek from the data stream.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple CannotSeekFromStream
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "CannotSeekFromStream");
            }
        }


        /// <summary>
        /// Exception occurred in C++: {0}
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple CppException
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "CppException");
            }
        }


        /// <summary>
        /// Reached end of record.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple EndOfData
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "EndOfData");
            }
        }


        /// <summary>
        /// Enumerator must be moved at least once before accessing the Current object.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple EnumeratorNotMoved
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "EnumeratorNotMoved");
            }
        }


        /// <summary>
        /// Cannot have more than one active reader in a set.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple HoldsReader
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "HoldsReader");
            }
        }


        /// <summary>
        /// Cannot have more than one active writer in the set.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple HoldsWriter
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "HoldsWriter");
            }
        }


        /// <summary>
        /// The argument for this operation is invalid.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple IllegalArgument
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "IllegalArgument");
            }
        }


        /// <summary>
        /// Block size must be greater than 0.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple IllegalBlockSize
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "IllegalBlockSize");
            }
        }


        /// <summary>
        /// Input block size must be at least 4.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple IllegalInputBlockSize
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "IllegalInputBlockSize");
            }
        }


        /// <summary>
        /// Record size in the serialization stream does not match the destination's.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InputRecordSizeMismatch
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "InputRecordSizeMismatch");
            }
        }


        /// <summary>
        /// Cannot call SetLength during an exclusive access period.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidOperationSetLength
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "InvalidOperationSetLength");
            }
        }


        /// <summary>
        /// Cannot call Write during an exclusive access period.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidOperationWrite
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "InvalidOperationWrite");
            }
        }


        /// <summary>
        /// The type must be derived from a suitable base class.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple InvalidPriorityType
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "InvalidPriorityType");
            }
        }


        /// <summary>
        /// Timed out while attempting to acquire a file lock.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple LockAcquisitionTimeout
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "LockAcquisitionTimeout");
            }
        }


        /// <summary>
        /// You must lock a portion of the file before attempting this I/O.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple LockNotHeld
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "LockNotHeld");
            }
        }


        /// <summary>
        /// The indirect record type must have a comparison function.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NeedsComparisonFunction
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NeedsComparisonFunction");
            }
        }


        /// <summary>
        /// Negative count.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NegativeCount
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NegativeCount");
            }
        }


        /// <summary>
        /// Offset must be greater than or equal to 0.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NegativeOffset
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NegativeOffset");
            }
        }


        /// <summary>
        /// Unable to find a serialization constructor for: {0}.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NoCtorForDeserialize
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NoCtorForDeserialize");
            }
        }


        /// <summary>
        /// There is no no-arg constructor defined for: {0}.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NoNoArgCtor
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NoNoArgCtor");
            }
        }


        /// <summary>
        /// {0} is not an escaped string.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotAnEscapedString
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotAnEscapedString");
            }
        }


        /// <summary>
        /// Operation requires an extendable stream.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotExtendable
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotExtendable");
            }
        }


        /// <summary>
        /// {0} cannot be accessed as a file URL.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotFile
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotFile");
            }
        }


        /// <summary>
        /// The specified URL cannot be interpreted as a file.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotFileUrl
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotFileUrl");
            }
        }


        /// <summary>
        /// The file is not on a local hard drive.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotLocalFile
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotLocalFile");
            }
        }


        /// <summary>
        /// Operation requires a file on a local hard drive.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotLocalFileUrl
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotLocalFileUrl");
            }
        }


        /// <summary>
        /// Operation requires a readable stream.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotReadable
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotReadable");
            }
        }


        /// <summary>
        /// Operation requires a writeable stream.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NotWriteable
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NotWriteable");
            }
        }


        /// <summary>
        /// Unable to deserialize: {0}: No type available for schema type.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NoTypeForSchema
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NoTypeForSchema");
            }
        }


        /// <summary>
        /// Input stream cannot be null.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NullInputStream
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NullInputStream");
            }
        }


        /// <summary>
        /// Output stream cannot be null.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NullOutputStream
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NullOutputStream");
            }
        }


        /// <summary>
        /// Null providers not allowed.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple NullProvidersNotAllowed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "NullProvidersNotAllowed");
            }
        }


        /// <summary>
        /// Cannot access a closed object.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple ObjectDisposed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "ObjectDisposed");
            }
        }


        /// <summary>
        /// Operation Cancelled.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple OperationCanceled
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "OperationCanceled");
            }
        }


        /// <summary>
        /// The requested operation failed.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple OperationFailed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "OperationFailed");
            }
        }


        /// <summary>
        /// {0} is out of range [0..8] for number of bits.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple OutOfRangeNumberOfBits
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "OutOfRangeNumberOfBits");
            }
        }


        /// <summary>
        /// Record size must be at least 1.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple RecordSizeZero
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "RecordSizeZero");
            }
        }


        /// <summary>
        /// NoDuplicates specified, but sort resulted in duplicate records.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple SortNoDupesVerifyFailed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "SortNoDupesVerifyFailed");
            }
        }


        /// <summary>
        /// Verification step failed. Data is not sorted.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple SortVerifyFailed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "SortVerifyFailed");
            }
        }


        /// <summary>
        /// Stream is closed.
        /// </summary>
        internal static global::SelviZa.Exceptions.ResourceInfoTuple StreamClosed
        {
            get
            {
                return new global::SelviZa.Exceptions.ResourceInfoTuple(typeof(global::SelviZa.PrivateUtilities.StringTable).Assembly, "StringTable", "StreamClosed");
            }
        }


        /// <summary>
        /// Gets corresponding string based on current culture.
        /// </summary>
        /// <param name="resourceId">Resource identifier.</param>
        /// <param name="args">The arguments for this entry.</param>
        internal static string Format(string resourceId, params object[] args) {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture.
        /// </summary>
        /// <param name="resourceId">Resource identifier.</param>
        /// <param name="args">The arguments for this entry.</param>
        internal static string FormatDebug(string resourceId, params object[] args) {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: {.}
        /// </summary>
        internal static string BadUrlFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(BadUrl.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: {.}
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string BadUrlFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(BadUrl.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: {.}
        /// </summary>
        internal static string BadUrlFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(BadUrl.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: {.}
        /// </summary>
        internal static string BaseNamesRequiredFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(BaseNamesRequired.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: {.}
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string BaseNamesRequiredFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(BaseNamesRequired.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: {.}
        /// </summary>
        internal static string BaseNamesRequiredFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(BaseNamesRequired.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot read from the data stream: {0}.
        /// </summary>
        internal static string CannotReadFromStreamFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(CannotReadFromStream.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot read from the data stream: {0}.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string CannotReadFromStreamFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotReadFromStream.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot read from the data stream: {0}.
        /// </summary>
        internal static string CannotReadFromStreamFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotReadFromStream.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot seek from the data stream: {0}.
        /// </summary>
        internal static string CannotSeekFromStreamFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(CannotSeekFromStream.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot seek from the data stream: {0}.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string CannotSeekFromStreamFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CannotSeekFromStream.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot seek from the data stream: {0}.
        /// </summary>
        internal static string CannotSeekFromStreamFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CannotSeekFromStream.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Exception occurred in C++: {0}.
        /// </summary>
        internal static string CppExceptionFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(CppException.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Exception occurred in C++: {0}.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string CppExceptionFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(CppException.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Exception occurred in C++: {0}.
        /// </summary>
        internal static string CppExceptionFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(CppException.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Reached end of record.
        /// </summary>
        internal static string EndOfDataFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(EndOfData.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Reached end of record.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string EndOfDataFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(EndOfData.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Reached end of record.
        /// </summary>
        internal static string EndOfDataFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(EndOfData.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Enumerator must be moved at least once before accessing the Current object.
        /// </summary>
        internal static string EnumeratorNotMovedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(EnumeratorNotMoved.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Enumerator must be moved at least once before accessing the Current object.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string EnumeratorNotMovedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(EnumeratorNotMoved.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Enumerator must be moved at least once before accessing the Current object.
        /// </summary>
        internal static string EnumeratorNotMovedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(EnumeratorNotMoved.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot have more than one active reader in a set.
        /// </summary>
        internal static string HoldsReaderFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(HoldsReader.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot have more than one active reader in a set.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string HoldsReaderFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(HoldsReader.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot have more than one active reader in a set.
        /// </summary>
        internal static string HoldsReaderFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(HoldsReader.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot have more than one active writer in the set.
        /// </summary>
        internal static string HoldsWriterFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(HoldsWriter.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot have more than one active writer in the set.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string HoldsWriterFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(HoldsWriter.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot have more than one active writer in the set.
        /// </summary>
        internal static string HoldsWriterFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(HoldsWriter.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The argument for this operation is invalid.
        /// </summary>
        internal static string IllegalArgumentFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalArgument.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The argument for this operation is invalid.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string IllegalArgumentFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalArgument.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The argument for this operation is invalid.
        /// </summary>
        internal static string IllegalArgumentFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalArgument.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Block size must be greater than 0.
        /// </summary>
        internal static string IllegalBlockSizeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalBlockSize.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Block size must be greater than 0.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string IllegalBlockSizeFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalBlockSize.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Block size must be greater than 0.
        /// </summary>
        internal static string IllegalBlockSizeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalBlockSize.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Input block size must be at least 4.
        /// </summary>
        internal static string IllegalInputBlockSizeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(IllegalInputBlockSize.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Input block size must be at least 4.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string IllegalInputBlockSizeFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(IllegalInputBlockSize.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Input block size must be at least 4.
        /// </summary>
        internal static string IllegalInputBlockSizeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(IllegalInputBlockSize.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Record size in the serialization stream does not match the destination&apos;s.
        /// </summary>
        internal static string InputRecordSizeMismatchFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InputRecordSizeMismatch.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Record size in the serialization stream does not match the destination&apos;s.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string InputRecordSizeMismatchFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InputRecordSizeMismatch.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Record size in the serialization stream does not match the destination&apos;s.
        /// </summary>
        internal static string InputRecordSizeMismatchFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InputRecordSizeMismatch.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot call SetLength during an exclusive access period.
        /// </summary>
        internal static string InvalidOperationSetLengthFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidOperationSetLength.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot call SetLength during an exclusive access period.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string InvalidOperationSetLengthFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidOperationSetLength.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot call SetLength during an exclusive access period.
        /// </summary>
        internal static string InvalidOperationSetLengthFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidOperationSetLength.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot call Write during an exclusive access period.
        /// </summary>
        internal static string InvalidOperationWriteFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidOperationWrite.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot call Write during an exclusive access period.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string InvalidOperationWriteFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidOperationWrite.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot call Write during an exclusive access period.
        /// </summary>
        internal static string InvalidOperationWriteFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidOperationWrite.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The type must be derived from a suitable base class.
        /// </summary>
        internal static string InvalidPriorityTypeFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(InvalidPriorityType.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The type must be derived from a suitable base class.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string InvalidPriorityTypeFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidPriorityType.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The type must be derived from a suitable base class.
        /// </summary>
        internal static string InvalidPriorityTypeFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidPriorityType.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Timed out while attempting to acquire a file lock.
        /// </summary>
        internal static string LockAcquisitionTimeoutFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(LockAcquisitionTimeout.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Timed out while attempting to acquire a file lock.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string LockAcquisitionTimeoutFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(LockAcquisitionTimeout.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Timed out while attempting to acquire a file lock.
        /// </summary>
        internal static string LockAcquisitionTimeoutFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(LockAcquisitionTimeout.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: You must lock a portion of the file before attempting this I/O.
        /// </summary>
        internal static string LockNotHeldFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(LockNotHeld.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: You must lock a portion of the file before attempting this I/O.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string LockNotHeldFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(LockNotHeld.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: You must lock a portion of the file before attempting this I/O.
        /// </summary>
        internal static string LockNotHeldFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(LockNotHeld.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The indirect record type must have a comparison function.
        /// </summary>
        internal static string NeedsComparisonFunctionFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NeedsComparisonFunction.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The indirect record type must have a comparison function.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NeedsComparisonFunctionFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NeedsComparisonFunction.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The indirect record type must have a comparison function.
        /// </summary>
        internal static string NeedsComparisonFunctionFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NeedsComparisonFunction.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Negative count.
        /// </summary>
        internal static string NegativeCountFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NegativeCount.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Negative count.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NegativeCountFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NegativeCount.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Negative count.
        /// </summary>
        internal static string NegativeCountFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NegativeCount.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Offset must be greater than or equal to 0.
        /// </summary>
        internal static string NegativeOffsetFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NegativeOffset.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Offset must be greater than or equal to 0.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NegativeOffsetFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NegativeOffset.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Offset must be greater than or equal to 0.
        /// </summary>
        internal static string NegativeOffsetFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NegativeOffset.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Unable to find a serialization constructor for: {0}.
        /// </summary>
        internal static string NoCtorForDeserializeFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoCtorForDeserialize.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Unable to find a serialization constructor for: {0}.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NoCtorForDeserializeFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoCtorForDeserialize.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Unable to find a serialization constructor for: {0}.
        /// </summary>
        internal static string NoCtorForDeserializeFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoCtorForDeserialize.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: There is no no-arg constructor defined for: {0}.
        /// </summary>
        internal static string NoNoArgCtorFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoNoArgCtor.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: There is no no-arg constructor defined for: {0}.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NoNoArgCtorFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoNoArgCtor.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: There is no no-arg constructor defined for: {0}.
        /// </summary>
        internal static string NoNoArgCtorFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoNoArgCtor.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: {0} is not an escaped string.
        /// </summary>
        internal static string NotAnEscapedStringFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotAnEscapedString.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: {0} is not an escaped string.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotAnEscapedStringFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotAnEscapedString.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: {0} is not an escaped string.
        /// </summary>
        internal static string NotAnEscapedStringFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotAnEscapedString.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Operation requires an extendable stream.
        /// </summary>
        internal static string NotExtendableFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotExtendable.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Operation requires an extendable stream.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotExtendableFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotExtendable.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Operation requires an extendable stream.
        /// </summary>
        internal static string NotExtendableFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotExtendable.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: {0} cannot be accessed as a file URL.
        /// </summary>
        internal static string NotFileFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotFile.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: {0} cannot be accessed as a file URL.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotFileFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotFile.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: {0} cannot be accessed as a file URL.
        /// </summary>
        internal static string NotFileFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotFile.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The specified URL cannot be interpreted as a file.
        /// </summary>
        internal static string NotFileUrlFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotFileUrl.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The specified URL cannot be interpreted as a file.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotFileUrlFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotFileUrl.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The specified URL cannot be interpreted as a file.
        /// </summary>
        internal static string NotFileUrlFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotFileUrl.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The file is not on a local hard drive.
        /// </summary>
        internal static string NotLocalFileFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotLocalFile.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The file is not on a local hard drive.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotLocalFileFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotLocalFile.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The file is not on a local hard drive.
        /// </summary>
        internal static string NotLocalFileFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotLocalFile.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Operation requires a file on a local hard drive.
        /// </summary>
        internal static string NotLocalFileUrlFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NotLocalFileUrl.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Operation requires a file on a local hard drive.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotLocalFileUrlFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotLocalFileUrl.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Operation requires a file on a local hard drive.
        /// </summary>
        internal static string NotLocalFileUrlFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotLocalFileUrl.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Operation requires a readable stream.
        /// </summary>
        internal static string NotReadableFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotReadable.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Operation requires a readable stream.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotReadableFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotReadable.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Operation requires a readable stream.
        /// </summary>
        internal static string NotReadableFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotReadable.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Operation requires a writeable stream.
        /// </summary>
        internal static string NotWriteableFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NotWriteable.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Operation requires a writeable stream.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NotWriteableFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NotWriteable.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Operation requires a writeable stream.
        /// </summary>
        internal static string NotWriteableFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NotWriteable.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Unable to deserialize: {0}: No type available for schema type.
        /// </summary>
        internal static string NoTypeForSchemaFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(NoTypeForSchema.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Unable to deserialize: {0}: No type available for schema type.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NoTypeForSchemaFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NoTypeForSchema.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Unable to deserialize: {0}: No type available for schema type.
        /// </summary>
        internal static string NoTypeForSchemaFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NoTypeForSchema.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Input stream cannot be null.
        /// </summary>
        internal static string NullInputStreamFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NullInputStream.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Input stream cannot be null.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NullInputStreamFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NullInputStream.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Input stream cannot be null.
        /// </summary>
        internal static string NullInputStreamFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NullInputStream.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Output stream cannot be null.
        /// </summary>
        internal static string NullOutputStreamFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NullOutputStream.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Output stream cannot be null.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NullOutputStreamFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NullOutputStream.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Output stream cannot be null.
        /// </summary>
        internal static string NullOutputStreamFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NullOutputStream.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Null providers not allowed.
        /// </summary>
        internal static string NullProvidersNotAllowedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(NullProvidersNotAllowed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Null providers not allowed.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string NullProvidersNotAllowedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(NullProvidersNotAllowed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Null providers not allowed.
        /// </summary>
        internal static string NullProvidersNotAllowedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(NullProvidersNotAllowed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Cannot access a closed object.
        /// </summary>
        internal static string ObjectDisposedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(ObjectDisposed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Cannot access a closed object.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string ObjectDisposedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(ObjectDisposed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Cannot access a closed object.
        /// </summary>
        internal static string ObjectDisposedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(ObjectDisposed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Operation Cancelled.
        /// </summary>
        internal static string OperationCanceledFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(OperationCanceled.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Operation Cancelled.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string OperationCanceledFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(OperationCanceled.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Operation Cancelled.
        /// </summary>
        internal static string OperationCanceledFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(OperationCanceled.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: The requested operation failed.
        /// </summary>
        internal static string OperationFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(OperationFailed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: The requested operation failed.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string OperationFailedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(OperationFailed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: The requested operation failed.
        /// </summary>
        internal static string OperationFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(OperationFailed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: {0} is out of range [0..8] for number of bits.
        /// </summary>
        internal static string OutOfRangeNumberOfBitsFormat(object arg0)
        {
            return string.Format(Culture, ResourceManager.GetString(OutOfRangeNumberOfBits.ResourceId, Culture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: {0} is out of range [0..8] for number of bits.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string OutOfRangeNumberOfBitsFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(OutOfRangeNumberOfBits.ResourceId, overrideCulture), arg0);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: {0} is out of range [0..8] for number of bits.
        /// </summary>
        internal static string OutOfRangeNumberOfBitsFormatDebug(object arg0)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(OutOfRangeNumberOfBits.ResourceId, CultureForDebug), arg0);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Record size must be at least 1.
        /// </summary>
        internal static string RecordSizeZeroFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(RecordSizeZero.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Record size must be at least 1.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string RecordSizeZeroFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(RecordSizeZero.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Record size must be at least 1.
        /// </summary>
        internal static string RecordSizeZeroFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(RecordSizeZero.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: NoDuplicates specified, but sort resulted in duplicate records.
        /// </summary>
        internal static string SortNoDupesVerifyFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(SortNoDupesVerifyFailed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: NoDuplicates specified, but sort resulted in duplicate records.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string SortNoDupesVerifyFailedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(SortNoDupesVerifyFailed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: NoDuplicates specified, but sort resulted in duplicate records.
        /// </summary>
        internal static string SortNoDupesVerifyFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(SortNoDupesVerifyFailed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Verification step failed. Data is not sorted.
        /// </summary>
        internal static string SortVerifyFailedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(SortVerifyFailed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Verification step failed. Data is not sorted.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string SortVerifyFailedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(SortVerifyFailed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Verification step failed. Data is not sorted.
        /// </summary>
        internal static string SortVerifyFailedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(SortVerifyFailed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Gets corresponding string based on arguments for: Stream is closed.
        /// </summary>
        internal static string StreamClosedFormat()
        {
            return string.Format(Culture, ResourceManager.GetString(StreamClosed.ResourceId, Culture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on override culture for: Stream is closed.
        /// </summary>
        /// <param name="overrideCulture">Culture to use to override current system culture.</param>
        internal static string StreamClosedFormat(global::System.Globalization.CultureInfo overrideCulture)
        {
            return string.Format(overrideCulture, ResourceManager.GetString(StreamClosed.ResourceId, overrideCulture), new object[0]);
        }


        /// <summary>
        /// Gets corresponding string based on debug culture for: Stream is closed.
        /// </summary>
        internal static string StreamClosedFormatDebug()
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(StreamClosed.ResourceId, CultureForDebug), new object[0]);
        }

        /// <summary>
        /// Provides public constants for the resource keys.
        /// </summary>
        internal class ResourceNames
        {
            internal const string BadUrl = "BadUrl";
            internal const string BaseNamesRequired = "BaseNamesRequired";
            internal const string CannotReadFromStream = "CannotReadFromStream";
            internal const string CannotSeekFromStream = "CannotSeekFromStream";
            internal const string CppException = "CppException";
            internal const string EndOfData = "EndOfData";
            internal const string EnumeratorNotMoved = "EnumeratorNotMoved";
            internal const string HoldsReader = "HoldsReader";
            internal const string HoldsWriter = "HoldsWriter";
            internal const string IllegalArgument = "IllegalArgument";
            internal const string IllegalBlockSize = "IllegalBlockSize";
            internal const string IllegalInputBlockSize = "IllegalInputBlockSize";
            internal const string InputRecordSizeMismatch = "InputRecordSizeMismatch";
            internal const string InvalidOperationSetLength = "InvalidOperationSetLength";
            internal const string InvalidOperationWrite = "InvalidOperationWrite";
            internal const string InvalidPriorityType = "InvalidPriorityType";
            internal const string LockAcquisitionTimeout = "LockAcquisitionTimeout";
            internal const string LockNotHeld = "LockNotHeld";
            internal const string NeedsComparisonFunction = "NeedsComparisonFunction";
            internal const string NegativeCount = "NegativeCount";
            internal const string NegativeOffset = "NegativeOffset";
            internal const string NoCtorForDeserialize = "NoCtorForDeserialize";
            internal const string NoNoArgCtor = "NoNoArgCtor";
            internal const string NotAnEscapedString = "NotAnEscapedString";
            internal const string NotExtendable = "NotExtendable";
            internal const string NotFile = "NotFile";
            internal const string NotFileUrl = "NotFileUrl";
            internal const string NotLocalFile = "NotLocalFile";
            internal const string NotLocalFileUrl = "NotLocalFileUrl";
            internal const string NotReadable = "NotReadable";
            internal const string NotWriteable = "NotWriteable";
            internal const string NoTypeForSchema = "NoTypeForSchema";
            internal const string NullInputStream = "NullInputStream";
            internal const string NullOutputStream = "NullOutputStream";
            internal const string NullProvidersNotAllowed = "NullProvidersNotAllowed";
            internal const string ObjectDisposed = "ObjectDisposed";
            internal const string OperationCanceled = "OperationCanceled";
            internal const string OperationFailed = "OperationFailed";
            internal const string OutOfRangeNumberOfBits = "OutOfRangeNumberOfBits";
            internal const string RecordSizeZero = "RecordSizeZero";
            internal const string SortNoDupesVerifyFailed = "SortNoDupesVerifyFailed";
            internal const string SortVerifyFailed = "SortVerifyFailed";
            internal const string StreamClosed = "StreamClosed";
        }
    }
}
