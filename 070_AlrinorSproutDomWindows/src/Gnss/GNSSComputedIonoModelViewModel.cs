namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(GNSSComputedIonoModelMetadata))]
    public class GNSSComputedIonoModelViewModel : SproutDomainViewModel, IGNSSComputedIonoModel, IMetadataProvider, IEquatable<IGNSSComputedIonoModel>
    {
        
        private double originLatitude;

        private double originLongitude;

        private Alrinor.Sprout.Math.Units.GPSTime originTime;

        private Alrinor.Sprout.Math.Units.GPSTime selectedEpoch;

        private System.TimeSpan selectedValidity;

        private Alrinor.Sprout.Math.Units.GPSTime usedEpoch;

        private System.TimeSpan usedValidity;

        private System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSIonoCoefficient> coefficients;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSComputedIonoModelViewModel"/> class with a boxed model.
        /// </summary>
        public GNSSComputedIonoModelViewModel(GNSSComputedIonoModel boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new System.ArgumentNullException("No boxed object supplied.");
            }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSComputedIonoModelViewModel"/> class without a boxed model.
        /// </summary>
        /// <exclude/>
        protected GNSSComputedIonoModelViewModel()
        {
        }
        
        /// <summary>
        /// Gets or sets the origin latitude. Read-Write.
        /// </summary>
        /// <value>The origin latitude.</value>
        public double OriginLatitude
        {
            get
            {
                return this.originLatitude;
            }
            set
            {
                if (!object.Equals(value, originLatitude))
                {
                    originLatitude = value;
                    base.RaisePropertyChangedEvent("OriginLatitude");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the origin longitude. Read-Write.
        /// </summary>
        /// <value>The origin longitude.</value>
        public double OriginLongitude
        {
            get
            {
                return this.originLongitude;
            }
            set
            {
                if (!object.Equals(value, originLongitude))
                {
                    originLongitude = value;
                    base.RaisePropertyChangedEvent("OriginLongitude");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 
        ///             Calculated Parameter epoch.
        ///             The time tag is divisible by 2 hours. Thus all possible time tags may
        ///             for example be: 22:00:00, 00:00:00, 02:00:00, .... Read-Write.
        /// </summary>
        /// <value>The 
        ///             Calculated Parameter epoch.
        ///             The time tag is divisible by 2 hours. Thus all possible time tags may
        ///             for example be: 22:00:00, 00:00:00, 02:00:00, ....</value>
        public Alrinor.Sprout.Math.Units.GPSTime OriginTime
        {
            get
            {
                return this.originTime;
            }
            set
            {
                if (!object.Equals(value, originTime))
                {
                    originTime = value;
                    base.RaisePropertyChangedEvent("OriginTime");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the selected epoch. Read-Write.
        /// </summary>
        /// <value>The selected epoch.</value>
        public Alrinor.Sprout.Math.Units.GPSTime SelectedEpoch
        {
            get
            {
                return this.selectedEpoch;
            }
            set
            {
                if (!object.Equals(value, selectedEpoch))
                {
                    selectedEpoch = value;
                    base.RaisePropertyChangedEvent("SelectedEpoch");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the selected validity. Read-Write.
        /// </summary>
        /// <value>The selected validity.</value>
        public System.TimeSpan SelectedValidity
        {
            get
            {
                return this.selectedValidity;
            }
            set
            {
                if (!object.Equals(value, selectedValidity))
                {
                    selectedValidity = value;
                    base.RaisePropertyChangedEvent("SelectedValidity");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the used epoch. Read-Write.
        /// </summary>
        /// <value>The used epoch.</value>
        public Alrinor.Sprout.Math.Units.GPSTime UsedEpoch
        {
            get
            {
                return this.usedEpoch;
            }
            set
            {
                if (!object.Equals(value, usedEpoch))
                {
                    usedEpoch = value;
                    base.RaisePropertyChangedEvent("UsedEpoch");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the used validity. Read-Write.
        /// </summary>
        /// <value>The used validity.</value>
        public System.TimeSpan UsedValidity
        {
            get
            {
                return this.usedValidity;
            }
            set
            {
                if (!object.Equals(value, usedValidity))
                {
                    usedValidity = value;
                    base.RaisePropertyChangedEvent("UsedValidity");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the coefficients. Read-Write.
        /// </summary>
        /// <value>The coefficients.</value>
        public System.Collections.Generic.List<Alrinor.Sprout.Dom.Gnss.GNSSIonoCoefficient> Coefficients
        {
            get
            {
                return this.coefficients;
            }
            set
            {
                if (!object.Equals(value, coefficients))
                {
                    coefficients = value;
                    base.RaisePropertyChangedEvent("Coefficients");
                }
            }
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="IGNSSComputedIonoModel" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IGNSSComputedIonoModel" /> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="IGNSSComputedIonoModel" /> equals this instance, otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IGNSSComputedIonoModel other)
        {
            return GNSSComputedIonoModelMetadata.AreEqual(this, other);
        }
    }
}
