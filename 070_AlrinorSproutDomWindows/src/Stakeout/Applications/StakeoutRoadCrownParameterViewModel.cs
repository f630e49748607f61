namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;

    /// <inheritdoc cref="IStakeoutRoadCrownParameter" />
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutRoadCrownParameterMetadata))]
    public class StakeoutRoadCrownParameterViewModel : StakeoutRoadParameterViewModel, IStakeoutRoadCrownParameter
    {
        private string leftStringlineName;

        private string rightStringlineName;

        private string middleStringlineName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadCrownParameterViewModel"/> class with 
        ///     the given boxed object.
        /// </summary>
        /// <param name="boxedObject">
        ///     The object to be presented.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when the given boxed object is null.
        /// </exception>
        public StakeoutRoadCrownParameterViewModel(StakeoutRoadCrownParameter boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadCrownParameterViewModel"/> class.
        /// </summary>
        protected StakeoutRoadCrownParameterViewModel()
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
        public string MiddleStringlineName
        {
            get => this.middleStringlineName;

            set
            {
                if (object.Equals(value, this.middleStringlineName))
                {
                    return;
                }

                this.middleStringlineName = value;
                this.RaisePropertyChangedEvent(nameof(this.MiddleStringlineName));
            }
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutRoadCrownParameter other) =>
            StakeoutRoadCrownParameterMetadata.AreEqual(this, other);
    }
}
