namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// There is no constructor that sets ModuleInfo, so it stays null.
    /// </summary>
    public class SproutModuleEventArgs : System.EventArgs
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
