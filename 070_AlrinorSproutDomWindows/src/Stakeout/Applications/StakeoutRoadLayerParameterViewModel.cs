namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;

    /// <inheritdoc cref="IStakeoutRoadLayerParameter" />
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutRoadLayerParameterMetadata))]
    public class StakeoutRoadLayerParameterViewModel : StakeoutRoadParameterViewModel,
                                                                     IStakeoutRoadLayerParameter
    {
        private string leftStringlineName;

        private string rightStringlineName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadLayerParameterViewModel"/> class with 
        ///     the given boxed object.
        /// </summary>
        /// <param name="boxedObject">
        ///     The object to be presented.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when the given boxed object is null.
        /// </exception>
        public StakeoutRoadLayerParameterViewModel(StakeoutRoadLayerParameter boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadLayerParameterViewModel"/> class.
        /// </summary>
        protected StakeoutRoadLayerParameterViewModel()
        {
        }

        /// <inheritdoc />
        public string LeftStringlineName
        {
            get => this.leftStringlineName;

            set
            {
                if (object.Equals(value, this.leftStringlineName))
                {
                    return;
                }

                this.leftStringlineName = value;
                this.RaisePropertyChangedEvent(nameof(this.LeftStringlineName));
            }
        }

        /// <inheritdoc />
        public string RightStringlineName
        {
            get => this.rightStringlineName;

            set
            {
                if (object.Equals(value, this.rightStringlineName))
                {
                    return;
                }

                this.rightStringlineName = value;
                this.RaisePropertyChangedEvent(nameof(this.RightStringlineName));
            }
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutRoadLayerParameter other) =>
            StakeoutRoadLayerParameterMetadata.AreEqual(this, other);
    }
}
