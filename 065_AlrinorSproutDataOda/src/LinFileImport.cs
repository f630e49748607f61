/*
 * Offers LIN line-type files as an import source, exported through MEF as an IFilteredEntityReader
 * with name and version metadata. A static constructor fills a one-entry file type array once, and
 * SupportedFileTypes returns that shared array. IsTypeFilterSupported checks the requested types
 * against IEntity alone, so it never matches on IFeature as the DWG/DXF component can.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Alrinor.Sprout.Data.Oda.Properties;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.Oda
{
    ///<summary>
    /// Oda data import component for Lin-files
    /// </summary>
    [PartMetadata("Version", 1)]
    [Export(typeof(IFilteredEntityReader))]
    [PartMetadata("Name", "AutoCad LIN")]
    internal sealed class LinFileImport : OdaDataImport
    {
        private static readonly SupportedFileType[] SupportedFileTypesInternal;

        public override string Name
        {
            get { return Strings.LinFileImportName; }
        }

        public override int OrderIndex
        {
            get { return 111; }
        }

        public override SupportedFileType[] SupportedFileTypes
        {
            get { return SupportedFileTypesInternal; }
        }

        static LinFileImport()
        {
            SupportedFileTypesInternal = new SupportedFileType[]
                {
                    new SupportedFileType(Resources.SupportedFileTypeLin, Strings.LinFileImportName)
                };
        }

        ///<summary>
        /// Returns an indicator whether this import component supports certain types
        /// </summary>
        ///<param name="typeFilter">Array of entity or feature types</param>
        public override bool IsTypeFilterSupported(params Type[] typeFilter)
        {
            // Only an explicit null array throws. A call with no arguments passes an empty params
            // array and returns false.
            if (typeFilter == null)
            {
                throw new ArgumentNullException("typeFilter");
            }

            Type[] filters = new Type[]{
                typeof(IEntity)
                };

            // For example, a filter of typeof(IEntity) or typeof(object) returns true, while
            // typeof(string) alone returns false.
            return filters.Any(t => typeFilter.Any(f => f.IsAssignableFrom(t)));
        }
    }
}
