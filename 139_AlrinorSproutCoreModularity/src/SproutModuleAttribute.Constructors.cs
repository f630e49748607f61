namespace Alrinor.Sprout.Core.Modularity
{
    public partial class SproutModuleAttribute
    {
        /// <summary>
        /// Every module is exported under the <see cref="ISproutModule"/> contract that the
        /// composition layers import.
        /// </summary>
        protected SproutModuleAttribute(string name, int version, bool isMainModule)
            : base(typeof(ISproutModule))
        {
            this.Name = name;
            this.Version = version;
            this.IsMainModule = isMainModule;
        }
    }
}
