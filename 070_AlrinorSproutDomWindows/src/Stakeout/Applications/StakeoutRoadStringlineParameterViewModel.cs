namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using System;

    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Defines the view model of the stakeout road stringline parameter.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType(typeof(StakeoutRoadStringlineParameterMetadata))]
    public class StakeoutRoadStringlineParameterViewModel : StakeoutRoadParameterViewModel, IStakeoutRoadStringlineParameter
    {
        #region Fields

        /// <summary>
        /// Defines the backing field of <see cref="StringlineName"/>.
        /// </summary>
        private string stringlineName;

        #endregion

        #region Constructors And Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="StakeoutRoadStringlineParameterViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The boxed object.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="boxedObject"/> is <see langword="null"/>.
        /// </exception>
        public StakeoutRoadStringlineParameterViewModel( StakeoutRoadStringlineParameter boxedObject )
            : this( )
        {
            if ( boxedObject == null )
            {
                throw new ArgumentNullException( "boxedObject" );
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="StakeoutRoadStringlineParameterViewModel"/> class from being created.
        /// </summary>
        protected StakeoutRoadStringlineParameterViewModel()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the stringlineName
        /// </summary>
        public string StringlineName
        {
            get
            {
                return this.stringlineName;
            }

            set
            {
                if ( object.Equals( value, this.stringlineName ) )
                {
                    return;
                }

                this.stringlineName = value;
                this.RaisePropertyChangedEvent( "StringlineName" );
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
        public bool Equals( IStakeoutRoadStringlineParameter other )
        {
            return StakeoutRoadStringlineParameterMetadata.AreEqual( this, other );
        }

        #endregion
    }
}
