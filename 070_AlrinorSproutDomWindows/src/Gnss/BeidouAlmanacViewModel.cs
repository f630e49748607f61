using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(BeidouAlmanacMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BeidouAlmanacViewModel : GNSSAlmanacViewModel, IBeidouAlmanac
    {
        #region constructors & helpers

        public BeidouAlmanacViewModel(BeidouAlmanac boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            BoxedObject = boxedObject;
        }

        protected BeidouAlmanacViewModel() : base()
        {
        }

        public bool Equals(IBeidouAlmanac other)
        {
            return BeidouAlmanacMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
