namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Contains options for an ifc import.
    /// </summary>
    [MetadataTypeAttribute(typeof(IfcImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IIfcImportOptions : IDataOptions, IMetadataProvider, IEquatable<IIfcImportOptions>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to import Building Service Elements.
        /// </summary>
        bool ImportIfcSharedBldgServiceElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import Shared Component Elements.
        /// </summary>
        bool ImportIfcSharedComponentElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import Shared Building Elements.
        /// </summary>
        bool ImportIfcSharedBldgElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import Shared Management Elements.
        /// </summary>
        bool ImportIfcSharedMgmtElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import Shared Facilities Elements.
        /// </summary>
        bool ImportIfcSharedFacilitiesElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the HVAC Domain.
        /// </summary>
        bool ImportIfcHvacDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Electrical Domain.
        /// </summary>
        bool ImportIfcElectricalDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Architecture Domain.
        /// </summary>
        bool ImportIfcArchitectureDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Construction Management Domain.
        /// </summary>
        bool ImportIfcConstructionMgmtDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Building Controls Domain.
        /// </summary>
        bool ImportIfcBuildingControlsDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Plumbing Fire Protection Domain.
        /// </summary>
        bool ImportIfcPlumbingFireProtectionDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Structural Elements Domain.
        /// </summary>
        bool ImportIfcStructuralElementsDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to import the Structural Analysis Domain.
        /// </summary>
        bool ImportIfcStructuralAnalysisDomain { get; set; }
    }
}
