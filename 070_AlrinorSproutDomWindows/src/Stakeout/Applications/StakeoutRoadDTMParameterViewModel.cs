namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;

    /// <inheritdoc cref="IStakeoutRoadDTMParameter" />
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutRoadDTMParameterMetadata))]
    public class StakeoutRoadDTMParameterViewModel : StakeoutRoadParameterViewModel, IStakeoutRoadDTMParameter
    {
        private string dTMJobName;

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadDTMParameterViewModel"/> class with 
        ///     the given boxed object.
        /// </summary>
        /// <param name="boxedObject">
        ///     The object to be presented.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when the given boxed object is null.
        /// </exception>
        public StakeoutRoadDTMParameterViewModel(StakeoutRoadDTMParameter boxedObject)
            : this()
        {
            if (boxedObject is null)
            {
                throw new System.ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="StakeoutRoadDTMParameterViewModel"/> class.
        /// </summary>
        protected StakeoutRoadDTMParameterViewModel()
        {
        }

        /// <inheritdoc />
        public string DTMJobName
        {
            get => this.dTMJobName;

            set
            {
                if (object.Equals(value, this.dTMJobName))
                {
                    return;
                }

                this.dTMJobName = value;
                this.RaisePropertyChangedEvent(nameof(this.DTMJobName));
            }
        }

        /// <inheritdoc />
        public bool Equals(IStakeoutRoadDTMParameter other) => StakeoutRoadDTMParameterMetadata.AreEqual(this, other);
    }
}
