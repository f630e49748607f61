namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;

    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Defines the view model of the stakeout road xslope parameter.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType(typeof(StakeoutRoadXSlopeParameterMetadata))]
    public class StakeoutRoadXSlopeParameterViewModel : StakeoutRoadParameterViewModel, IStakeoutRoadXSlopeParameter
    {
        #region Fields

        /// <summary>
        /// Defines the backing field of <see cref="LeftStringlineName"/>.
        /// </summary>
        private string leftStringlineName;

        /// <summary>
        /// Defines the backing field of <see cref="RightStringlineName"/>.
        /// </summary>
        private string rightStringlineName;

        #endregion

        #region Constructors And Finalizer

        /// <summary>
        /// Prevents a default instance of the <see cref="StakeoutRoadXSlopeParameterViewModel"/> class from being created.
        /// </summary>
        protected StakeoutRoadXSlopeParameterViewModel()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the leftStringlineName
        /// </summary>
        public string LeftStringlineName
        {
            get
            {
                return this.leftStringlineName;
            }

            set
            {
                if ( object.Equals( value, this.leftStringlineName ) )
                {
                    return;
                }

                this.leftStringlineName = value;
                this.RaisePropertyChangedEvent( "LeftStringlineName" );
            }
        }

        /// <summary>
        /// Gets or sets the rightStringlineName
        /// </summary>
        public string RightStringlineName
        {
            get
            {
                return this.rightStringlineName;
            }

            set
            {
                if ( object.Equals( value, this.rightStringlineName ) )
                {
                    return;
                }

                this.rightStringlineName = value;
                this.RaisePropertyChangedEvent( "RightStringlineName" );
            }
        }
        #endregion

        #region Public Methods And Operators

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>False</c>.
        /// </returns>
        public bool Equals( IStakeoutRoadXSlopeParameter other )
        {
            return StakeoutRoadXSlopeParameterMetadata.AreEqual( this, other );
        }

        #endregion
    }
}
