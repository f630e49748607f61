/*
 * View model for a block attribute definition: it wraps a BlockAttributeDefinition and adds Prompt
 * and Default text to the tag, feature and mode it inherits from BlockTextViewModel. The public
 * constructor rejects null and stores the wrapped object as BoxedObject. Each setter returns early
 * on an unchanged value and otherwise calls RaisePropertyChangedEvent with the property name.
 * Equality is handed to BlockAttributeDefinitionMetadata.AreEqual.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Features {
    [MetadataType(typeof(BlockAttributeDefinitionMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BlockAttributeDefinitionViewModel : BlockTextViewModel, IBlockAttributeDefinition, IEquatable<IBlockAttributeDefinition> {
        #region Fields
        
        private string prompt;
        
        /// <summary>
        /// The @ prefix lets the C# keyword default serve as the field name.
        /// </summary>
        private string @default;
        #endregion

        #region Constructors

        public BlockAttributeDefinitionViewModel(BlockAttributeDefinition boxedObject)
            : this() {
            // The check runs before BoxedObject is assigned, so a null argument leaves no
            // half-built instance.
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            this.BoxedObject = boxedObject;
        }
        
        protected BlockAttributeDefinitionViewModel() {}
        #endregion

        #region Public Properties
        
        public string Prompt {
            get { return this.prompt; }
            set {
                // object.Equals counts two nulls as equal and compares strings by content, so
                // assigning the same text again raises no notification.
                if (object.Equals(value, prompt)) return;
                this.prompt = value;
                RaisePropertyChangedEvent("Prompt");
            }
        }

        public string Default {
            get { return this.@default; }
            set {
                if (object.Equals(value, @default)) return;
                this.@default = value;
                RaisePropertyChangedEvent("Default");
            }
        }

        #endregion

        #region IEquatable

        public bool Equals(IBlockAttributeDefinition other) {
            return BlockAttributeDefinitionMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
