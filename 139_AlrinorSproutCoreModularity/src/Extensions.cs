using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Contains extension methods for exports, which are defined in the core modularity assemlby, so no additional
    /// references are nessecary
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Provides extension methods for export objects, to provide direct contract point access.
        /// </summary>
        /// <typeparam name="T"><see cref="Type"/> of the metadata view, which has to have an always fitting
        /// Constructor signature of the Type <see cref = "IDictionary{T1,T2}" /> with key <see cref = "string" />
        /// and value <see cref="Object"/>.s</typeparam>
        /// <param name="exportDefinition">An object that implements <see cref="ExportDefinition"/>. Typically this is
        /// the definition property of <see cref="Export"/> or <see cref="LazyExport{TMetadataView}"/></param>
        /// <returns>An instance of the type specified with all values from the metadata of the
        /// specified export set on it.
        /// If the export has been typed with an attribute, then this is the instance of the attribute
        /// specified.If the view is cast to a dynamic, then the metadata is wrapped in a
        /// <see cref="DynamicMetadataWrapper"/> otherwise, if the type is failed to be created,
        /// an exception is being thrown. <see cref="AttributedModelServices.GetMetadataView{TMetadataView}"/>
        /// </returns>
        public static T GetMetadataView<T>(this object exportDefinition)
        {
            // The null check runs before the cast, so a null argument gives an
            // ArgumentNullException instead of a NullReferenceException.
            if (exportDefinition == null)
            {
                throw new ArgumentNullException("exportDefinition");
            }
            // The parameter is typed as object, so any argument that is not an ExportDefinition
            // fails here with an InvalidCastException.
            return AttributedModelServices.GetMetadataView<T>(((ExportDefinition)exportDefinition).Metadata);
        }

        /// <summary>
        /// Determines wether an <see cref="ExportDefinition"/> has a <see cref="PartOrigin.Remote"/> origin or an
        /// unknown origin.
        /// </summary>
        /// <param name="e">The <see cref="ExportDefinition"/> to check.</param>
        /// <returns>Returns true when the import has the <see cref="PartOrigin.Remote"/> origin.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the <see cref="ExportDefinition"/> is <c>null</c>.</exception>
        public static bool IsRemoteCapable(this object e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A missing key counts as not remote capable, so exports without this entry never need
            // to declare it.
            if (!((ExportDefinition)e).Metadata.ContainsKey(MetadataNames.IsRemoteCapableMetadataName))
            {
                return false;
            }

            // The stored value is unboxed directly, so a value that is not a bool throws
            // InvalidCastException instead of yielding false.
            return (bool)((ExportDefinition)e).Metadata[MetadataNames.IsRemoteCapableMetadataName];
        }

        /// <summary>
        /// Determines whether an <see cref="ExportDefinition"/> has the <see cref="PartOrigin.Remote"/> origin, 
        /// where the <see cref="PartOrigin.Remote"/> type indicates, that the export comes from a remote source.
        /// </summary>
        /// <param name="e">The <see cref="ExportDefinition"/> to check for the origin.</param>
        /// <returns>Returns <c>true</c> when the <see cref="ExportDefinition"/> has the <see cref="PartOrigin.Remote"/> origin.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the <see cref="ExportDefinition"/> is <c>null</c>.</exception>
        public static bool HasRemoteOrigin(this object e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // With no origin entry the export is treated as not remote.
            if (!((ExportDefinition)e).Metadata.ContainsKey(MetadataNames.PartOriginMetadataName))
            {
                return false;
            }

            // The cast requires the stored value to be a boxed PartOrigin; any other type throws.
            return ((PartOrigin)((ExportDefinition)e).Metadata[MetadataNames.PartOriginMetadataName]) == PartOrigin.Remote;
        }

        /// <summary>
        /// Determines whether an <see cref="ExportDefinition"/> has the <see cref="PartOrigin.Local"/> origin
        /// </summary>
        /// <param name="e">The export definition to check for the origin.</param>
        /// <returns>Returns <c>true</c> when the <see cref="ExportDefinition"/> has the <see cref="PartOrigin.Local"/> origin.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the <see cref="ExportDefinition"/> is <c>null</c>.</exception>
        public static bool HasLocalOrigin(this object e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Here a missing origin entry counts as local, so an export without origin metadata is
            // local and not remote, and the two checks never both return true for the same export.
            if (!((ExportDefinition)e).Metadata.ContainsKey(MetadataNames.PartOriginMetadataName))
            {
                return true;
            }

            // An origin that is neither Local nor Remote makes both this method and
            // HasRemoteOrigin return false.
            return ((PartOrigin)((ExportDefinition)e).Metadata[MetadataNames.PartOriginMetadataName]) == PartOrigin.Local;
        }

        /// <summary>
        /// Determines whether an export is post-loaded sprout Extension
        /// </summary>
        /// <param name="e">The <see cref="ExportDefinition"/> to be checked if it is a sprout export</param>
        /// <returns><c>true</c> when <paramref name="e"/> is a Sprout Extension; <c>false</c> otherwise</returns>
        public static bool IsSproutExport(this object e)
        {
            // Nullable so that a missing key and a value that is not a bool both fall through to
            // false.
            bool? isSproutExtension = null;

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (((ExportDefinition)e).Metadata.ContainsKey(MetadataNames.IsSproutExportMetadataName))
            {
                // The as cast yields null for any non-bool value, so unlike IsRemoteCapable this
                // method never throws on a wrongly typed entry.
                isSproutExtension = ((ExportDefinition)e).Metadata[MetadataNames.IsSproutExportMetadataName] as bool?;
            }

            return isSproutExtension ?? false;
        }
    }
}
