/*
 * Registers an import component for DXF and DWG drawings, built on OdaDataImport. A static
 * constructor builds the file type array once, and SupportedFileTypes hands that same shared array
 * to every caller. IsTypeFilterSupported tells a caller whether any requested type could receive
 * entities or features.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Alrinor.Sprout.Data.Oda.Properties;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.Oda
{
    ///<summary>
    /// Oda data import component for Dwg-files
    /// </summary>
    [SproutDataImport("AutoCad Data", 1)]
    internal sealed class DwgDxfFileImport : OdaDataImport
    {
        private static readonly SupportedFileType[] SupportedFileTypesInternal;

        public override string Name
        {
            get { return Strings.DwgFileImportName; }
        }

        public override int OrderIndex
        {
            get { return 81; }
        }

        public override SupportedFileType[] SupportedFileTypes
        {
            get { return SupportedFileTypesInternal; }
        }

        static DwgDxfFileImport()
        {
            SupportedFileTypesInternal = new SupportedFileType[]
                {
                    new SupportedFileType(Strings.DwgFileImportName, Resources.SupportedFileTypeDxf),
                    new SupportedFileType(Strings.DwgFileImportName, Resources.SupportedFileTypeDwg)
                };
        }

        ///<summary>
        /// Returns an indicator whether this import component supports certain types
        /// </summary>
        ///<param name="typeFilter">Array of entity or feature types</param>
        public override bool IsTypeFilterSupported(params Type[] typeFilter)
        {
            if (typeFilter == null)
            {
                throw new ArgumentNullException("typeFilter");
            }

            Type[] filters = new Type[]{
                typeof(IEntity),
                typeof(IFeature)
                };

            // A request matches when some requested type is assignable from IEntity or IFeature.
            // For example, typeof(object) returns true, typeof(string) alone returns false, and an
            // empty array returns false.
            return filters.Any(t => typeFilter.Any(f => f.IsAssignableFrom(t)));
        }
    }
}
