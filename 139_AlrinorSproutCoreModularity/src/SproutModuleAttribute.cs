namespace Alrinor.Sprout.Core.Modularity
{
    using System;
    using System.ComponentModel.Composition;

    /// <summary>
    ///     This represents plug-in module information for the DI exports.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [System.ComponentModel.Composition.MetadataAttribute]
    public partial class SproutModuleAttribute : ExportAttribute, ISproutModuleMetadata, ISproutExtensionMetadata  // Do NOT seal this class
    {
        /// <summary>The default version value for a <see cref="SproutModuleAttribute"/>.</summary>
        public const int DefaultVersion = 1;

        /// <summary>Store the module's boolean flag value.</summary>
        private bool isMainModule;

        /// <summary>Store the module's name.</summary>
        private string name;

        /// <summary>Store the module's version number.</summary>
        private int version;

        /// <summary>
        ///   Initializes a new instance of the <see cref="SproutModuleAttribute" /> class.
        /// </summary>
        /// <param name="name">
        ///   [Mandatory] The module's name.  Name is required to be unique among all modules.
        /// </param>
        /// <param name="version">
        ///   [Mandatory] The module's current version number.
        /// </param>
        public SproutModuleAttribute(string name, int version) : this(name, version, false)
        {
        }

        /// <summary>
        ///    Initializes a new instance of the <see cref="SproutModuleAttribute" />
        ///    class.
        /// </summary>
        ///
        /// <param name="name">
        ///    [Mandatory] The module's name.  Name is required to be unique
        ///    among all modules.
        /// </param>
        public SproutModuleAttribute(string name) : this(name, SproutModuleAttribute.DefaultVersion, false)
        {
        }

        /// <summary>Gets the module's boolean flag value.</summary>
        public bool IsMainModule
        {
            // MEF turns each public property of this metadata attribute into a metadata entry,
            // matched by name to the ISproutModuleMetadata view. Renaming a property breaks that
            // match.
            get
            {
                return this.isMainModule;
            }

            // The setter is private so the metadata cannot be changed after the attribute is
            // built. MEF only reads the getter.
            private set
            {
                this.isMainModule = value;
            }
        }

        /// <summary>
        ///    Gets a value indicating whether this is a Sprout export or not,
        ///    this flag is always <c>true</c> for Sprout modules.
        /// </summary>
        public bool IsSproutExport
        {
            // This is constant for every instance, so an importer that filters on this key accepts
            // every export marked with this attribute or with SproutMainModuleAttribute.
            get
            {
                return true;
            }
        }

        /// <summary>Gets the module's name.</summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        /// <summary>Gets the module's version number.</summary>
        public int Version
        {
            get
            {
                return this.version;
            }

            private set
            {
                this.version = value;
            }
        }
    }
}
