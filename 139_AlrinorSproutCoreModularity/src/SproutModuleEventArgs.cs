namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Carries the module that was loaded, initialized or uninitialized.
    /// </summary>
    public partial class SproutModuleEventArgs : System.EventArgs
    {
        private SproutModuleInfo moduleInfo;

        public SproutModuleInfo ModuleInfo
        {
            get
            {
                return this.moduleInfo;
            }

            private set
            {
                this.moduleInfo = value;
            }
        }
    }
}
