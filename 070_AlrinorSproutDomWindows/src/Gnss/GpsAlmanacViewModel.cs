namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using System;
    using System.CodeDom.Compiler;

    using Caliburn.Micro;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;

    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GpsAlmanacMetadata))]
    public class GpsAlmanacViewModel 
        : GNSSAlmanacViewModel
        , IGpsAlmanac
    {
        public GpsAlmanacViewModel(GpsAlmanac boxedObject)
            : this() 
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GpsAlmanacViewModel() 
            : base() 
        {
        }

        public bool Equals(IGpsAlmanac other)
        {
            return GpsAlmanacMetadata.AreEqual(this, other);
        }
    }
}
