namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;

    /// <inheritdoc cref="IStakeoutRoadParameter" />
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutRoadParameterMetadata))]
    public class StakeoutRoadParameterViewModel : StakeoutParameterViewModel, IStakeoutRoadParameter
    {
        private string roadJobName;

        private string roadElementName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadParameterViewModel"/> class with 
        ///     the given boxed object.
        /// </summary>
        /// <param name="boxedObject">
        ///     The object to be presented.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when the given boxed object is null.
        /// </exception>
        public StakeoutRoadParameterViewModel(StakeoutRoadParameter boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadParameterViewModel"/> class.
        /// </summary>
        protected StakeoutRoadParameterViewModel()
        {
        }

        /// <inheritdoc />
        public string RoadJobName
        {
            get => this.roadJobName;

            set
            {
                if (object.Equals(value, this.roadJobName))
                {
                    return;
                }

                this.roadJobName = value;
                this.RaisePropertyChangedEvent(nameof(this.RoadJobName));
            }
        }

        /// <inheritdoc />
        public string RoadElementName
        {
            get => this.roadElementName;

            set
            {
                if (object.Equals(value, this.roadElementName))
                {
                    return;
                }

                this.roadElementName = value;
                this.RaisePropertyChangedEvent(nameof(this.RoadElementName));
            }
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutRoadParameter other) => StakeoutRoadParameterMetadata.AreEqual(this, other);
    }
}
