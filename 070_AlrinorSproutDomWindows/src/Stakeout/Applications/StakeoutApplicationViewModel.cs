namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System.Collections.Generic;

    /// <summary>
    ///     This class handles the presentation of <see cref="StakeoutApplication"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutApplicationMetadata))]
    public class StakeoutApplicationViewModel : ApplicationEntityViewModel, IStakeoutApplication
    {
        private IStakeoutParameter parameter;

        private List<IStakeoutResult> results;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutApplicationViewModel"/> class with 
        ///     the given boxed object.
        /// </summary>
        /// <param name="boxedObject">
        ///     The object to be presented.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when the given boxed object is null.
        /// </exception>
        public StakeoutApplicationViewModel(StakeoutApplication boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Prevents a default instance of the <see cref="StakeoutApplicationViewModel"/> class 
        ///     from being created.
        /// </summary>
        protected StakeoutApplicationViewModel()
        {
            this.results = new List<IStakeoutResult>();
        }

        /// <inheritdoc />
        public IStakeoutParameter Parameter
        {
            get => this.parameter;

            set
            {
                if (ReferenceEquals(value, this.parameter))
                {
                    return;
                }

                this.parameter = value;
                this.RaisePropertyChangedEvent(nameof(this.Parameter));
            }
        }

        /// <inheritdoc />
        public List<IStakeoutResult> Results
        {
            get => this.results;

            private set
            {
                if (object.Equals(value, this.results))
                {
                    return;
                }

                this.results = value;
                this.RaisePropertyChangedEvent(nameof(this.Results));
            }
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutApplication other) => StakeoutApplicationMetadata.AreEqual(this, other);
    }
}
