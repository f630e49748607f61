#region Using Directives

using System;
using System.Resources;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    ///   Provides string values which represent Dom-Objects.
    /// </summary>
    public sealed partial class EntityRepresentationProvider
    {
        #region Methods

        /// <summary>
        ///   Returns the formatted data format label for the input <see cref="IDataSource" />.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if null == dataSource</exception>
        /// <returns>A string representation.</returns>
        public static string GetDataFormatLabel(IDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            // A null or empty DataFormat reaches the string overload and throws
            // ArgumentNullException there, naming "dataFormat".
            return GetDataFormatLabel(dataSource.DataFormat);
        }

        /// <summary>
        ///   Returns the image key of a data format: the format's own name, which names its image;
        ///   a missing format gives the unknown format's key.
        /// </summary>
        public static string GetImageKeyForDataFormat(string dataFormat)
        {
            return string.IsNullOrEmpty(dataFormat) ? DataSourceMetadata.DataFormat.Unknown : dataFormat;
        }

        /// <summary>
        ///   Returns the version of the data provider that wrote the data source; empty when it has none.
        /// </summary>
        public static string GetDataProviderVersionInfo(IDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            return dataSource.Version == default(VersionInfo) ? string.Empty : dataSource.Version.ToString();
        }

        /// <summary>
        ///   Returns a formatted string.
        /// </summary>
        /// <param name="dataFormat">The data format.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if dataFormat is null or empty</exception>
        /// <returns>A string representation.</returns>
        public static string GetDataFormatLabel(string dataFormat)
        {
            if (string.IsNullOrEmpty(dataFormat))
            {
                throw new ArgumentNullException("dataFormat");
            }
            // The lookup key is the format prefixed with "CC_", so a format "XYZ" is looked up as
            // "CC_XYZ" in the Dom resources.
            return ResourceProvider.GetResourceString("CC_" + dataFormat, Alrinor.Sprout.Dom.Properties.Resources.ResourceManager);
        }

        /// <summary>
        ///   Returns the formatted name (without namespace) of the input type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>A string representation.</returns>
        public static string GetFormattedTypeName(Type type)
        {
            // Keeps only the text after the last dot, so "System.String" gives "String"; a name
            // without a dot yields LastIndexOf -1, start 0, and is returned whole.
            return type.FullName.Substring(type.FullName.LastIndexOf('.') + 1);
        }

        /// <summary>
        ///   Gets the IImageGroup label text.
        /// </summary>
        /// <param name="imageGroup">The IImageGroup element for which to create a text.</param>
        /// <returns></returns>
        public static string GetImageGroupLabel(IImageGroup imageGroup)
        {
            if (imageGroup == null) throw new ArgumentNullException("imageGroup");
            string text = imageGroup.Description;
            // An undefined group time is left out entirely, so the label is then just the
            // description.
            if (!DateTimeFormatter.IsUndefined(imageGroup.DateTime))
            {
                // Appends the time's default string form in parentheses after a space, e.g.
                // "Description (time)".
                text += " (" + imageGroup.DateTime + ")";
            }
            return text;
        }

        /// <summary>
        ///   Gets the image key for the given code.
        /// </summary>
        /// <param name="code">The code element.</param>
        /// <returns>Image key</returns>
        public static string GetImageKeyForCode(ICode code)
        {
            if (code == null)
            {
                return string.Empty;
            }
            var hasAttributes = false;
            // A null attribute collection counts the same as an empty one, so such codes get the
            // plain icon.
            if ( code.Attributes == null ) {
                hasAttributes = false;
            } else {
                hasAttributes = code.Attributes.Count > 0;
            }
            // Each drawable kind maps to a plain key and an "_Attributed" variant; the point kind
            // uses "Code" and "CodeAttributed".
            switch (code.CodeKind)
            {
                case CodeKind.Point:
                    return hasAttributes ? "CodeAttributed" : "Code";
                case CodeKind.Line:
                    return hasAttributes ? "AK_Attributed" : "AK";
                case CodeKind.Area:
                    return hasAttributes ? "AH_Attributed" : "AH";
                case CodeKind.Free:
                    return hasAttributes ? "FreeCode_Attributed" : "FreeCode";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        ///   Gets the image key for the code attribute.
        /// </summary>
        /// <param name="codeAttribute">The code attribute.</param>
        /// <returns></returns>
        public static string GetImageKeyForCodeAttribute(ICodeAttribute codeAttribute)
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the image key for the code group.
        /// </summary>
        /// <param name="codeGroup">The code group.</param>
        /// <returns></returns>
        public static string GetImageKeyForCodeGroup( ICodeGroup codeGroup )
        {
            // Every code group gets the same key, whatever the argument, including null.
            return "CodeGroup";
        }

        #endregion
    }
}
