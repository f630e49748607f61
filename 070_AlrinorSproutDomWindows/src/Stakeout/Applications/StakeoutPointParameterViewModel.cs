namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications
{
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StakeoutPointParameterMetadata))]
    public class StakeoutPointParameterViewModel : StakeoutParameterViewModel, IStakeoutPointParameter, IStakeoutParameter, IMetadataProvider, IEquatable<IStakeoutParameter>, IEquatable<IStakeoutPointParameter>
    {
        private double offset;
        private double heightOffset;
        private double chainage;
        private string dTMJobName;
        private string dTMLayerName;

        public StakeoutPointParameterViewModel(StakeoutPointParameter boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        protected StakeoutPointParameterViewModel()
        {
            this.offset = double.NaN;
            this.heightOffset = double.NaN;
            this.chainage = double.NaN;
        }

        public double Offset
        {
            get => 
                this.offset;
            set
            {
                if (!object.Equals(value, this.offset))
                {
                    this.offset = value;
                    this.RaisePropertyChangedEvent("Offset");
                }
            }
        }

        public double HeightOffset
        {
            get => 
                this.heightOffset;
            set
            {
                if (!object.Equals(value, this.heightOffset))
                {
                    this.heightOffset = value;
                    this.RaisePropertyChangedEvent("HeightOffset");
                }
            }
        }

        public double Chainage
        {
            get => 
                this.chainage;
            set
            {
                if (!object.Equals(value, this.chainage))
                {
                    this.chainage = value;
                    this.RaisePropertyChangedEvent("Chainage");
                }
            }
        }

        public string DTMJobName
        {
            get => 
                this.dTMJobName;
            set
            {
                if (!object.Equals(value, this.dTMJobName))
                {
                    this.dTMJobName = value;
                    this.RaisePropertyChangedEvent("DTMJobName");
                }
            }
        }

        public string DTMLayerName
        {
            get => 
                this.dTMLayerName;
            set
            {
                if (!object.Equals(value, this.dTMLayerName))
                {
                    this.dTMLayerName = value;
                    this.RaisePropertyChangedEvent("DTMLayerName");
                }
            }
        }

        public bool Equals(IStakeoutPointParameter other) => 
            StakeoutPointParameterMetadata.AreEqual(this, other);
    }
}
