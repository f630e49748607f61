using System;
using SelviZa.Exceptions;
using System.Reflection;
using System.Resources;
using System.Diagnostics;

namespace SelviZa.CloudWorx
{
    [System.CodeDom.Compiler.GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    internal class StringTable
    {
        #region Constructor
        internal StringTable()
        { }
        #endregion

        #region Threading
        internal static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            } // get
        }
        private static object _internalSyncObject;
        #endregion

        #region ResourceManager
        /// <summary>
        ///   Returns the ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (_resourceManager == null)
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.CloudWorx.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        private static global::System.Resources.ResourceManager _resourceManager;
        #endregion
        #region Culture
        /// <summary>
        /// Specifies which culture to be specifically used for debugging.
        /// This can be used to that a debug build will always use the specified
        /// culture.
        /// Set to empty to use the primary assembly culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug
        {
            get { return _debugCulture == null ? new System.Globalization.CultureInfo("") : _debugCulture; }
            set { _debugCulture = value; }
        }
        private static global::System.Globalization.CultureInfo _debugCulture;
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return _resourceCulture ?? System.Globalization.CultureInfo.CurrentUICulture; }
            set { _resourceCulture = value; }
        }
        private static global::System.Globalization.CultureInfo _resourceCulture;
        #endregion

        #region ResourceNames
        internal class ResourceNames
        {
            internal const string FactoryNotSupported = "FactoryNotSupported";
            internal const string InternalError = "InternalError";
            internal const string InvalidClassName = "InvalidClassName";
            internal const string InvalidFactoryName = "InvalidFactoryName";
        }
        #endregion

        #region Resources
        internal static ResourceInfoTuple FactoryNotSupported
        {
            get
            {
                return new ResourceInfoTuple(typeof(global::SelviZa.CloudWorx.StringTable).Assembly, "StringTable", "FactoryNotSupported");
            }
        }

        internal static ResourceInfoTuple InternalError
        {
            get
            {
                return new ResourceInfoTuple(typeof(global::SelviZa.CloudWorx.StringTable).Assembly, "StringTable", "InternalError");
            }
        }

        internal static ResourceInfoTuple InvalidClassName
        {
            get
            {
                return new ResourceInfoTuple(typeof(global::SelviZa.CloudWorx.StringTable).Assembly, "StringTable", "InvalidClassName");
            }
        }

        internal static ResourceInfoTuple InvalidFactoryName
        {
            get
            {
                return new ResourceInfoTuple(typeof(global::SelviZa.CloudWorx.StringTable).Assembly, "StringTable", "InvalidFactoryName");
            }
        }
        #endregion

        #region Formatting

        internal static string Format(string resourceId, params object[] args)
        {
            return String.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return String.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }
internal static string FactoryNotSupportedFormat()
{
	return String.Format(Culture, ResourceManager.GetString(FactoryNotSupported.ResourceId, Culture));
}

internal static string FactoryNotSupportedFormat(System.Globalization.CultureInfo overrideCulture)
{
	return String.Format(overrideCulture, ResourceManager.GetString(FactoryNotSupported.ResourceId, overrideCulture));
}

internal static string FactoryNotSupportedFormatDebug()
{
	return String.Format(CultureForDebug, ResourceManager.GetString(FactoryNotSupported.ResourceId, CultureForDebug));
}
internal static string InternalErrorFormat()
{
	return String.Format(Culture, ResourceManager.GetString(InternalError.ResourceId, Culture));
}

internal static string InternalErrorFormat(System.Globalization.CultureInfo overrideCulture)
{
	return String.Format(overrideCulture, ResourceManager.GetString(InternalError.ResourceId, overrideCulture));
}

internal static string InternalErrorFormatDebug()
{
	return String.Format(CultureForDebug, ResourceManager.GetString(InternalError.ResourceId, CultureForDebug));
}
internal static string InvalidClassNameFormat()
{
	return String.Format(Culture, ResourceManager.GetString(InvalidClassName.ResourceId, Culture));
}

internal static string InvalidClassNameFormat(System.Globalization.CultureInfo overrideCulture)
{
	return String.Format(overrideCulture, ResourceManager.GetString(InvalidClassName.ResourceId, overrideCulture));
}

internal static string InvalidClassNameFormatDebug()
{
	return String.Format(CultureForDebug, ResourceManager.GetString(InvalidClassName.ResourceId, CultureForDebug));
}
internal static string InvalidFactoryNameFormat()
{
	return String.Format(Culture, ResourceManager.GetString(InvalidFactoryName.ResourceId, Culture));
}

internal static string InvalidFactoryNameFormat(System.Globalization.CultureInfo overrideCulture)
{
	return String.Format(overrideCulture, ResourceManager.GetString(InvalidFactoryName.ResourceId, overrideCulture));
}

internal static string InvalidFactoryNameFormatDebug()
{
	return String.Format(CultureForDebug, ResourceManager.GetString(InvalidFactoryName.ResourceId, CultureForDebug));
}
        #endregion
    }
}
