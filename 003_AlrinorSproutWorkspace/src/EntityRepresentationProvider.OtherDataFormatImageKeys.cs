/*
 * Maps a data-format identifier to the image key shown for it in the UI tree. The input is
 * compared against known project data-format constants one at a time, and the key paired with the
 * first match is returned. Several formats, including successive versions of the same section,
 * share one key. Any string that matches none of the constants falls through to a generic image.
 */
#pragma warning disable 1591 // Disable missing xmlDoc comments

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// This class provides entity-to-representation mappings provided
    /// by entity resolution.
    /// </summary>
    public sealed partial class EntityRepresentationProvider
    {
        /// <summary>
        /// Returns the uitree image-key for the data-format
        /// </summary>
        public static string GetImageKeyForDataFormat(string dataFormat)
        {
            // Each check returns at once, so the order only matters if two constants hold the same
            // string; then the earlier check wins. The == operator on strings compares by value,
            // not by reference.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanAreasSectionFormat_1_0)
            {
                return Connected.modelers_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanAreasSectionFormat_1_1)
            {
                return Connected.modelers_small;
            }

            // Versions 2_0 through 2_4 all map to the same key. A newer version gets the generic
            // image until a check for it is added here.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanSection_2_0)
            {
                return Connected.planes3_small;
            }
            
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanSection_2_1)
            {
                return Connected.planes3_small;
            }    
            
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanSection_2_2)
            {
                return Connected.planes3_small;
            }  

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanSection_2_3)
            {
                return Connected.planes3_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSiteplanSection_2_4)
            {
                return Connected.planes3_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatEcartSection)
            {
                return Connected.ecart_Design;
            }
        
            // The unversioned terrain-model format and versions 1_0 to 1_2 all resolve to the same
            // terrain image.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatTerrainModelSection)
            {
                return Connected.terrain_model_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatTerrainModelSection_1_0)
            {
                return Connected.terrain_model_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatTerrainModelSection_1_1)
            {
                return Connected.terrain_model_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatTerrainModelSection_1_2)
            {
                return Connected.terrain_model_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatDesignReferenceFileSection_0_0)
            {
                return Connected.XRefExtents_16x16;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatDesignTablesSection_1_2)
            {
                return Connected.DesignTablesSection_small;
            }
            
            // Baseline definitions reuse the design-tables image rather than having a key of their
            // own.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatBaselineDefinitionsSection_1_0)
            {
                return Connected.DesignTablesSection_small;
            }

            // This reuses the key returned for the siteplan-areas formats above.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatSlopeConditionsTimeSeriesSection_1_0)
            {
                return Connected.modelers_small;
            }
            
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatGeoreferencedRasterSection_0_0)
            {
                return Connected.Base_16x16;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatGeoreferencedRasterSection_0_1)
            {
                return Connected.Base_16x16;
            }

            // Geometry sections share the image used for siteplan sections.
            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatGeometrySection_1_0)
            {
                return Connected.planes3_small;
            }

            if (dataFormat == Modeler.DataFormats.Project.ml_DataFormatLiveSystemIndicesSection_0_2)
            {
                return Connected.stake_out_16x16;
            }

            // This is reached for any unrecognised format, so a new format never fails here; it
            // just gets the generic image.
            return Resources.Images16x16.SpecifiedDataFormat;
        }
    }
}
