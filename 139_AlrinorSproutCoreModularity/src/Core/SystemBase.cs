namespace Alrinor.Sprout.Core
{
    /// <summary>
    /// Entry point to the facts about the running system.
    /// </summary>
    public static class SystemBase
    {
        private static readonly SystemHost Host = new SystemHost();

        public static SystemHost SystemHost
        {
            get { return Host; }
        }
    }
}
