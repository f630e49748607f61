namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools
{
    using System;

    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// Implementation of the <see cref="IInfrastructureToolGovernor"/>.
    /// </summary>
    internal sealed class InfrastructureToolGovernor : IInfrastructureToolGovernor
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the single instance on first access in a
        /// thread-safe way, and the private constructor keeps it the only instance.
        /// </summary>
        private static readonly Lazy<InfrastructureToolGovernor> InstanceField = new Lazy<InfrastructureToolGovernor>(() => new InfrastructureToolGovernor());

        /// <summary>
        /// This is plain state with no locking or change notification, so readers see whatever was
        /// last written and no one is told when it changes.
        /// </summary>
        private bool isInfrastructureToolActive;

        /// <summary>
        /// OldEntity and NewEntity are independent slots, and setting one never clears or updates
        /// the other.
        /// </summary>
        private IEntity oldEntity;

        private IEntity newEntity;

        private InfrastructureToolGovernor()
        {
        }

        /// <summary>
        /// Singleton instance of the <see cref="InfrastructureToolGovernor"/>.
        /// </summary>
        public static InfrastructureToolGovernor Instance => InstanceField.Value;

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets the is an infrastructure-authoring tool active.
        /// </summary>
        public bool IsInfrastructureToolActive 
        {
            get
            {
                return this.isInfrastructureToolActive;
            } 
            set
            {
                this.isInfrastructureToolActive = value;
            }
        }

        /// <summary>
        /// Gets or sets the old entity which was pushed into infrastructural authoring tool or the newly created entity.
        /// </summary>
        public IEntity OldEntity { get { return this.oldEntity; } set { this.oldEntity = value; } }

        /// <summary>
        /// Gets or sets the new entity which is tied with infrastructural authoring tool.
        /// </summary>
        public IEntity NewEntity
        {
            get
            {
                return this.newEntity;
            }

            set
            {
                this.newEntity = value;
            }
        }
    }
}
