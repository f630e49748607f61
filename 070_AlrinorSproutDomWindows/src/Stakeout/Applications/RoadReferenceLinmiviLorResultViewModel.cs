using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Dom.Windows.Stakeout.Applications 
{
    /// <remarks/>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadReferenceLinmiviLorResultMetadata))]
    public class RoadReferenceLinmiviLorResultViewModel
        : SproutDomainViewModel, IRoadReferenceLinmiviLorResult
    {
        private string name;
        private double chainage;
        private double actualHorizontalOffset;
        private double actualVerticalOffset;
        private double definedHorizontalOffset;
        private double definedVerticalOffset;


        /// <remarks/>
        public RoadReferenceLinmiviLorResultViewModel(RoadReferenceLinmiviLorResult boxedObject)
            : this()
        {
	    if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        /// <remarks/>
        protected RoadReferenceLinmiviLorResultViewModel()
            : base()
        {
            chainage = Double.NaN;
            actualHorizontalOffset = Double.NaN;
            actualVerticalOffset = Double.NaN;
            definedHorizontalOffset = Double.NaN;
            definedVerticalOffset = Double.NaN;
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return name;
            }
            set 
            {
                if(!Object.Equals(value, name))
                {
                    name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }

        /// <remarks/>
        public double Chainage
        {
            get
            {
                return chainage;
            }
            set 
            {
                if(!Object.Equals(value, chainage))
                {
                    chainage = value;
                    RaisePropertyChangedEvent("Chainage");
                }
            }
        }

        /// <remarks/>
        public double ActualHorizontalOffset
        {
            get
            {
                return actualHorizontalOffset;
            }
            set 
            {
                if(!Object.Equals(value, actualHorizontalOffset))
                {
                    actualHorizontalOffset = value;
                    RaisePropertyChangedEvent("ActualHorizontalOffset");
                }
            }
        }

        /// <remarks/>
        public double ActualVerticalOffset
        {
            get
            {
                return actualVerticalOffset;
            }
            set 
            {
                if(!Object.Equals(value, actualVerticalOffset))
                {
                    actualVerticalOffset = value;
                    RaisePropertyChangedEvent("ActualVerticalOffset");
                }
            }
        }

        /// <remarks/>
        public double DefinedHorizontalOffset
        {
            get
            {
                return definedHorizontalOffset;
            }
            set 
            {
                if(!Object.Equals(value, definedHorizontalOffset))
                {
                    definedHorizontalOffset = value;
                    RaisePropertyChangedEvent("DefinedHorizontalOffset");
                }
            }
        }

        /// <remarks/>
        public double DefinedVerticalOffset
        {
            get
            {
                return definedVerticalOffset;
            }
            set 
            {
                if(!Object.Equals(value, definedVerticalOffset))
                {
                    definedVerticalOffset = value;
                    RaisePropertyChangedEvent("DefinedVerticalOffset");
                }
            }
        }

        /// <remarks/>
        public bool Equals(IRoadReferenceLinmiviLorResult other)
        {
            return RoadReferenceLinmiviLorResultMetadata.AreEqual(this, other);
        }

    }
}
