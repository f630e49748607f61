namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    using global::Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Utility.Collections;
    using System;
    using System.ComponentModel;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(Alrinor.Sprout.Dom.Gnss.GNSSAntennaInfoMetadata))]
    public class GNSSAntennaInfoViewModel : SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo>
    { 
        private string iGSName;

        private string serialNumber;

        private double horizontalOffset;

        public string DisplayIGSName
        {
            get
            {
                return this.GetDisplayIGSName();
            }
        }

        public string DisplayName
        {
            get
            {
                return this.GetDisplayName();
            }
        }

        public GNSSAntennaInfoViewModel(Alrinor.Sprout.Dom.Gnss.GNSSAntennaInfo boxedObject)
            : this()
        {
            if (null == boxedObject)
            {
                throw new System.ArgumentNullException("BoxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        protected GNSSAntennaInfoViewModel()
        {
            this.horizontalOffset = Double.NaN;
        }

        public string IGSName
        { 
            get
            {
                return this.iGSName;
            }
            set
            {
                if (!object.Equals(value, this.iGSName))
                {
                    this.iGSName = value;
                    RaisePropertyChangedEvent("IGSName");
                }
            }
        }

        public string SerialNumber
        { 
            get
            {
                return this.serialNumber;
            }
            set
            {
                if (!object.Equals(value, this.serialNumber))
                {
                    this.serialNumber = value;
                    RaisePropertyChangedEvent("SerialNumber");
                }
            }
        }

        public double HorizontalOffset
        { 
            get
            {
                return this.horizontalOffset;
            }
            set
            {
                if (!Double.Equals(value, this.horizontalOffset))
                {
                    this.horizontalOffset = value;
                    RaisePropertyChangedEvent("HorizontalOffset");
                }
            }
        }

        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSAntennaInfo other)
        {
            return GNSSAntennaInfoMetadata.AreEqual(this, other);
        }
    }
}
