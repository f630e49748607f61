namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for services checked after xpos policy features update
    /// </summary>
    public sealed class UpdateXposFeaturesResult
    {
        /// <summary>
        /// Gets or sets the computation value status.
        /// </summary>
        public bool? ComputationChecked { get; set; }

        /// <summary>
        /// Gets or sets the rinex value status.
        /// </summary>
        public bool? RinexChecked { get; set; }

        /// <summary>
        /// Gets or sets the transformation value status.
        /// </summary>
        public bool? TransformationChecked { get; set; }
        
        /// <summary>
        /// Gets or sets the virtual rinex value status.
        /// </summary>
        public bool? VirtualRinexChecked { get; set; }

        /// <summary>
        /// Gets or sets the EnableQCIntegration value status.
        /// </summary>
        public bool? EnableQCIntegrationChecked { get; set; }
    }
}
