namespace Alrinor.Sprout.Dom.Windows.Level
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// Defines the view model of the level instrument info.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    [MetadataType(typeof(LevelInstrumentInfoMetadata))]
    public class LevelInstrumentInfoViewModel : SproutDomainViewModel, ILevelInstrumentInfo
    {
        #region Fields

        /// <summary>
        /// Defines the backing field of <see cref="Created"/>.
        /// </summary>
        private DateTime created;

        /// <summary>
        /// Defines the backing field of <see cref="Manufacturer"/>.
        /// </summary>
        private string manufacturer;

        /// <summary>
        /// Defines the backing field of <see cref="Name"/>.
        /// </summary>
        private string name;

        /// <summary>
        /// Defines the backing field of <see cref="Type"/>.
        /// </summary>
        private string type;

        /// <summary>
        /// Defines the backing field of <see cref="SerialNumber"/>.
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// Defines the backing field of <see cref="FirmwareVersion"/>.
        /// </summary>
        private VersionInfo firmwareVersion;

        /// <summary>
        /// Defines the backing field of <see cref="CollimationError"/>.
        /// </summary>
        private double collimationError;

        #endregion

        #region Constructors And Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelInstrumentInfoViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The boxed object.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="boxedObject"/> is <see langword="null"/>.
        /// </exception>
        public LevelInstrumentInfoViewModel( LevelInstrumentInfo boxedObject )
            : this( )
        {
            if ( boxedObject == null )
            {
                throw new ArgumentNullException( "boxedObject" );
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="LevelInstrumentInfoViewModel"/> class from being created.
        /// </summary>
        protected LevelInstrumentInfoViewModel()
        {
            this.collimationError = double.NaN;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the DisplayName.
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1062", Justification = "Validated external arguments" )]
        public string DisplayName
        {
            get
            {
                return string.Format( CultureInfo.InvariantCulture, "{0} {1}", string.IsNullOrEmpty( this.Type ) ? this.Name : this.Type, this.SerialNumber );
            }
        }

        /// <summary>
        /// Gets or sets the created
        /// </summary>
        public DateTime Created
        {
            get
            {
                return this.created;
            }

            set
            {
                if ( object.Equals( value, this.created ) )
                {
                    return;
                }

                this.created = value;
                this.RaisePropertyChangedEvent( "Created" );
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            set
            {
                if ( object.Equals( value, this.manufacturer ) )
                {
                    return;
                }

                this.manufacturer = value;
                this.RaisePropertyChangedEvent( "Manufacturer" );
            }
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if ( object.Equals( value, this.name ) )
                {
                    return;
                }

                this.name = value;
                this.RaisePropertyChangedEvent( "Name" );
            }
        }

        /// <summary>
        /// Gets or sets the type
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }

            set
            {
                if ( object.Equals( value, this.type ) )
                {
                    return;
                }

                this.type = value;
                this.RaisePropertyChangedEvent( "Type" );
            }
        }

        /// <summary>
        /// Gets or sets the serialNumber
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                if ( object.Equals( value, this.serialNumber ) )
                {
                    return;
                }

                this.serialNumber = value;
                this.RaisePropertyChangedEvent( "SerialNumber" );
            }
        }

        /// <summary>
        /// Gets or sets the firmwareVersion
        /// </summary>
        public VersionInfo FirmwareVersion
        {
            get
            {
                return this.firmwareVersion;
            }

            set
            {
                if ( object.Equals( value, this.firmwareVersion ) )
                {
                    return;
                }

                this.firmwareVersion = value;
                this.RaisePropertyChangedEvent( "FirmwareVersion" );
            }
        }

        /// <summary>
        /// Gets or sets the collimationError
        /// </summary>
        public double CollimationError
        {
            get
            {
                return this.collimationError;
            }

            set
            {
                if ( object.Equals( value, this.collimationError ) )
                {
                    return;
                }

                this.collimationError = value;
                this.RaisePropertyChangedEvent( "CollimationError" );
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
        public bool Equals( ILevelInstrumentInfo other )
        {
            return LevelInstrumentInfoMetadata.AreEqual( this, other );
        }

        #endregion
    }
}
