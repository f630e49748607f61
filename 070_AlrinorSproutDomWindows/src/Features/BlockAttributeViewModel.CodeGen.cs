/*
 * View model for a block attribute: it wraps a BlockAttribute and adds ContentKind and
 * MappedCodeAttribute strings to the tag, feature and mode it inherits from BlockTextViewModel.
 * The public constructor rejects null and stores the wrapped object as BoxedObject. Setters skip
 * values equal to the current one and otherwise raise a change notification named after the
 * property. Equals passes both objects to BlockAttributeMetadata.AreEqual.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Features {
    [MetadataType(typeof(BlockAttributeMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BlockAttributeViewModel : BlockTextViewModel, IBlockAttribute, IEquatable<IBlockAttribute> {
        #region Fields
        
        private string contentKind;
        
        private string mappedCodeAttribute;
        #endregion

        #region Constructors

        /// <summary>
        /// The base BlockTextViewModel constructor runs through this(), so the lazy mode view model
        /// is set up before BoxedObject is assigned.
        /// </summary>
        public BlockAttributeViewModel(BlockAttribute boxedObject)
            : this() {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Leaves BoxedObject unassigned, for derived classes.
        /// </summary>
        protected BlockAttributeViewModel() {}
        #endregion

        #region Public Properties
        
        public string ContentKind {
            get { return this.contentKind; }
            set {
                // Because object.Equals compares string content, setting "x" when the field
                // already holds "x" returns here without notifying.
                if (object.Equals(value, this.contentKind)) return;
                this.contentKind = value;
                RaisePropertyChangedEvent("ContentKind");
            }
        }

        public string MappedCodeAttribute {
            get { return this.mappedCodeAttribute; }
            set {
                if (object.Equals(value, this.mappedCodeAttribute)) return;
                this.mappedCodeAttribute = value;
                RaisePropertyChangedEvent("MappedCodeAttribute");
            }
        }

        #endregion

        #region IEquatable

        public bool Equals(IBlockAttribute other) {
            return BlockAttributeMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
