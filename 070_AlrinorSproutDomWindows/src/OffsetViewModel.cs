using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows.Markup;

namespace Alrinor.Sprout.Dom.Windows
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(OffsetMetadata))] 
    public class OffsetViewModel : SproutDomainViewModel, IOffset, IMetadataProvider, IEquatable<IOffset> 
	{ 
		public   OffsetViewModel(global::Alrinor.Sprout.Dom.Offset boxedObject):this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException("boxedObject");

			this.BoxedObject = boxedObject;
		}

		protected OffsetViewModel()
		{ 
		}



	    private double up;

        public double Up 
        {
	        get
	        {
		        return up;
	        }
			set
			{
                if (!object.Equals(value, up))
				{
					    up = value;

					this.RaisePropertyChangedEvent("Up");
				}
			}
		}

	    private double right;

        public double Right 
        {
	        get
	        {
		        return right;
	        }
			set
			{
                if (!object.Equals(value, right))
				{
					    right = value;

					this.RaisePropertyChangedEvent("Right");
				}
			}
		}

	    private double length;

        public double Length 
        {
	        get
	        {
		        return length;
	        }
			set
			{
                if (!object.Equals(value, length))
				{
					    length = value;

					this.RaisePropertyChangedEvent("Length");
				}
			}
		}
        public bool Equals(IOffset other)
        {
            return OffsetMetadata.AreEqual(this, other);

        }


    }
 }
