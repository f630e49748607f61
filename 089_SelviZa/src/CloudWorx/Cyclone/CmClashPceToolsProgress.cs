namespace SelviZa.CloudWorx.Cyclone
{
    partial class CmClashPceTools
    {
        /// <summary>
        /// The share of each clash tool's progress that its last step (after the interference
        /// check itself) takes.
        /// </summary>
        public const double Progress = 0.5;
    }
}
