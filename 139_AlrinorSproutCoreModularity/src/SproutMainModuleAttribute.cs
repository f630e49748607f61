namespace Alrinor.Sprout.Core.Modularity
{
    using System;

    /// <summary>
    ///    This represents the main module information for the DI export process.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [System.ComponentModel.Composition.MetadataAttribute]
    public sealed class SproutMainModuleAttribute : SproutModuleAttribute
    {
        /// <summary>
        ///    Initializes a new instance of the <see cref="SproutMainModuleAttribute" />
        ///    class.
        /// </summary>
        ///
        /// <param name="name">
        ///    [Mandatory] The module's name.  Name is required to be unique
        ///    among all modules.
        /// </param>
        /// <param name="version">
        ///    [Optional] The module's current version number.  Defaults to 1.
        /// </param>
        public SproutMainModuleAttribute(string name, int version = SproutModuleAttribute.DefaultVersion) : base(name, version, true)
        {
        }
    }
}
