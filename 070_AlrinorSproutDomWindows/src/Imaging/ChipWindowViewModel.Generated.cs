#pragma warning disable 108 //allow hiding base method 'new' keyword

using System;
using System.CodeDom.Compiler;


using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Resources = Alrinor.Sprout.Dom.Windows.Properties.Resources;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (ChipWindowMetadata))]
    public class ChipWindowViewModel : SproutDomainViewModel, IChipWindow, IMetadataProvider, IEquatable<IChipWindow>
    {
        public ChipWindowViewModel(ChipWindow boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(Resources.BoxedArgumentNullException);
            }
            this.BoxedObject = boxedObject; 
        }   
    
        protected ChipWindowViewModel()
        {
        }

        private Vector2D position;
        private double width;
        private double height;        

        public Vector2D Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (Equals(value, this.position))
                {
                    return;
                }

                this.position = value;
                base.RaisePropertyChangedEvent("Position");
            }
        }
                        
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                if (Equals(value, this.width))
                {
                    return;
                }                
                
                this.width = value;
                RaisePropertyChangedEvent("Width");
            }
        }
                        
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                if (Equals(value, this.height))
                {
                    return;
                }

                this.height = value;
                base.RaisePropertyChangedEvent("Height");
            }
        }

        public bool Equals(IChipWindow other)
        {
            return ChipWindowMetadata.AreEqual(this, other);
        }
    }
}
