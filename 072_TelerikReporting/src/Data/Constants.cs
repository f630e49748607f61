using System;

namespace Telerik.Reporting.Data
{
    internal static class Constants
    {
        /// <summary>
        /// Every public constant here is an assembly-qualified type name: the type's full name,
        /// then ", " and the assembly's simple name, then this shared suffix. The version and
        /// public key token are part of a strongly named assembly's identity, so they must match
        /// the referenced assembly or resolving the name will fail. All strings are const, so the
        /// compiler joins them, and callers in other assemblies hold their own copies until they
        /// are recompiled.
        /// </summary>
        const string AssemblyInfo = ", " +
                                    "Version=" +
                                    "6.2.13.109" +
                                    ", " +
                                    "Culture=neutral, " +
                                    "PublicKeyToken=870a7dac48f2661b";

        /// <summary>
        /// Each assembly-name piece starts with ", " because it is appended straight after a type's
        /// full name, e.g. ExpressionEditor becomes "&lt;type full name&gt;, &lt;assembly simple
        /// name&gt;, Version=…, Culture=neutral, PublicKeyToken=…".
        /// </summary>
        const string DesignAssemblyName = ", Telerik.Reporting.Design" + AssemblyInfo;

        const string EndUserDesignAssemblyName = ", Telerik.Reporting.Design.EndUserDesigner" + AssemblyInfo;

        const string VisualStudioDesignAssemblyName = ", Telerik.Reporting.Design.VisualStudio" + AssemblyInfo;

        /// <summary>
        /// Holds the same string as VisualStudioDesignAssemblyName, so the root-designer names
        /// below resolve from that same assembly.
        /// </summary>
        const string VisualStudioDataDesignAssemblyName = ", Telerik.Reporting.Design.VisualStudio" + AssemblyInfo;
        
        /// <summary>
        /// Public, unlike the pieces above, so code outside this class can build further names
        /// against the data-design assembly.
        /// </summary>
        public const string DesignDataAssemblyName = ", Telerik.Reporting.Data.Design" + AssemblyInfo;

        public const string QueryProviderAssemblyName = ", Telerik.Reporting.Processing.Data" + AssemblyInfo;

        public const string ExpressionEditor = "Telerik.Reporting.Design.ExpressionEditor" + DesignAssemblyName;

        /// <summary>
        /// Which assembly a name resolves from depends only on the suffix appended, not on the
        /// namespace. These data source designers use the data-design assembly.
        /// </summary>
        public const string SqlDataSourceDesigner = "Telerik.Reporting.Data.Design.SqlDataSourceDesigner" + DesignDataAssemblyName;

        public const string ObjectDataSourceDesigner = "Telerik.Reporting.Data.Design.ObjectDataSourceDesigner" + DesignDataAssemblyName;

        public const string EntityDataSourceDesigner = "Telerik.Reporting.Data.Design.EntityDataSourceDesigner" + DesignDataAssemblyName;

        public const string OpenAccessDataSourceDesigner = "Telerik.Reporting.Data.Design.OpenAccessDataSourceDesigner" + DesignDataAssemblyName;

        public const string CubeDataSourceDesigner = "Telerik.Reporting.Data.Design.CubeDataSourceDesigner" + DesignDataAssemblyName;

        /// <summary>
        /// Each data source kind has a matching root designer here, in the same order as the
        /// designers above: Sql, Object, Entity, OpenAccess, Cube.
        /// </summary>
        public const string SqlDataSourceRootDesignerVisualStudio = "Telerik.Reporting.Design.VisualStudio.Data.SqlDataSourceRootDesigner" + VisualStudioDataDesignAssemblyName;

        public const string ObjectDataSourceRootDesignerVisualStudio = "Telerik.Reporting.Design.VisualStudio.Data.ObjectDataSourceRootDesigner" + VisualStudioDataDesignAssemblyName;

        public const string EntityDataSourceRootDesignerVisualStudio = "Telerik.Reporting.Design.VisualStudio.Data.EntityDataSourceRootDesigner" + VisualStudioDataDesignAssemblyName;

        public const string OpenAccessDataSourceRootDesignerVisualStudio = "Telerik.Reporting.Design.VisualStudio.Data.OpenAccessDataSourceRootDesigner" + VisualStudioDataDesignAssemblyName;

        public const string CubeDataSourceRootDesignerVisualStudio = "Telerik.Reporting.Design.VisualStudio.Data.CubeDataSourceRootDesigner" + VisualStudioDataDesignAssemblyName;

        public const string SqlDataSourceConnectionStringEditor = "Telerik.Reporting.Data.Design.SqlDataSourceConnectionStringEditor" + DesignDataAssemblyName;

        /// <summary>
        /// The collection editors and the generic editor below append the general design assembly.
        /// The data-design suffix would point the name at a different assembly.
        /// </summary>
        public const string CalculatedFieldCollectionEditor = "Telerik.Reporting.Design.CalculatedFieldCollectionEditor" + DesignAssemblyName;

        public const string SqlDataSourceParameterCollectionEditor = "Telerik.Reporting.Design.SqlDataSourceParameterCollectionEditor" + DesignAssemblyName;

        public const string ObjectDataSourceParameterCollectionEditor = "Telerik.Reporting.Design.ObjectDataSourceParameterCollectionEditor" + DesignAssemblyName;

        public const string CubeDataSourceParameterCollectionEditor = "Telerik.Reporting.Design.CubeDataSourceParameterCollectionEditor" + DesignAssemblyName;

        public const string GenericDataSourceEditor = "Telerik.Reporting.Design.GenericDataSourceEditor" + DesignAssemblyName;

        public const string DataFieldMappingCollectionEditor = "Telerik.Reporting.Design.DataFieldMappingCollectionEditor" + DesignAssemblyName;
        
        /// <summary>
        /// Built like the other design-time names, from the data-design assembly, even though this
        /// is a converter rather than an editor or designer.
        /// </summary>
        public const string DataProviderNameConverter = "Telerik.Reporting.Data.Design.DataProviderNameConverter" + DesignDataAssemblyName;

        /// <summary>
        /// The query providers resolve from the processing data assembly, one per data source kind,
        /// matching the designer list.
        /// </summary>
        public const string SqlQueryProvider = "Telerik.Reporting.Processing.Data.SqlQueryProvider" + QueryProviderAssemblyName;

        public const string ObjectQueryProvider = "Telerik.Reporting.Processing.Data.ObjectQueryProvider" + QueryProviderAssemblyName;

        public const string EntityQueryProvider = "Telerik.Reporting.Processing.Data.EntityQueryProvider" + QueryProviderAssemblyName;

        public const string OpenAccessQueryProvider = "Telerik.Reporting.Processing.Data.OpenAccessQueryProvider" + QueryProviderAssemblyName;

        public const string CubeQueryProvider = "Telerik.Reporting.Processing.Data.CubeQueryProvider" + QueryProviderAssemblyName;
    }
}
