namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;

    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Defines the view model of the stakeout road slope parameter.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType(typeof(StakeoutRoadSlopeParameterMetadata))]
    public class StakeoutRoadSlopeParameterViewModel : StakeoutRoadParameterViewModel, IStakeoutRoadSlopeParameter
    {
        #region Fields

        /// <summary>
        /// Defines the backing field of <see cref="HingeName"/>.
        /// </summary>
        private string hingeName;

        /// <summary>
        /// Defines the backing field of <see cref="SecondLineName"/>.
        /// </summary>
        private string secondLineName;

        #endregion

        #region Constructors And Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="StakeoutRoadSlopeParameterViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The boxed object.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="boxedObject"/> is <see langword="null"/>.
        /// </exception>
        public StakeoutRoadSlopeParameterViewModel( StakeoutRoadSlopeParameter boxedObject )
            : this( )
        {
            if ( boxedObject == null )
            {
                throw new ArgumentNullException( "boxedObject" );
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="StakeoutRoadSlopeParameterViewModel"/> class from being created.
        /// </summary>
        protected StakeoutRoadSlopeParameterViewModel()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the hingeName
        /// </summary>
        public string HingeName
        {
            get
            {
                return this.hingeName;
            }

            set
            {
                if ( object.Equals( value, this.hingeName ) )
                {
                    return;
                }

                this.hingeName = value;
                this.RaisePropertyChangedEvent( "HingeName" );
            }
        }

        /// <summary>
        /// Gets or sets the secondLineName
        /// </summary>
        public string SecondLineName
        {
            get
            {
                return this.secondLineName;
            }

            set
            {
                if ( object.Equals( value, this.secondLineName ) )
                {
                    return;
                }

                this.secondLineName = value;
                this.RaisePropertyChangedEvent( "SecondLineName" );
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
        public bool Equals( IStakeoutRoadSlopeParameter other )
        {
            return StakeoutRoadSlopeParameterMetadata.AreEqual( this, other );
        }

        #endregion
    }
}
