namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Plain holder with no validation; either value may be null.
    /// </summary>
    public sealed class SelectObjectInspectorTabParameters
    {
        private string targetId;
        private string triggerKey;

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the target id.
        /// </summary>
        /// <value>
        /// The target id.
        /// </value>
        public string TargetId
        {
            get { return this.targetId; }
            set { this.targetId = value; }
        }

        /// <summary>
        /// Read and written as given, with no check on its content.
        /// </summary>
        public string TriggerKey
        {
            get { return this.triggerKey; }
            set { this.triggerKey = value; }
        }

        #endregion
    }
}
