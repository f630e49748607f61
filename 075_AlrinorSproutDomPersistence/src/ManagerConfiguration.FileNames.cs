namespace Alrinor.Sprout.Dom.Persistence
{
    public abstract partial class ManagerConfiguration
    {
        /// <summary>
        /// The file of predefined geoid models, in the predefined directory.
        /// </summary>
        public const string GeoidModelFileName = "GeoidModels.xml";
    }
}
