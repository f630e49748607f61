using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Windows.Project
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(InventoryDefinitionMetadata))]
    public class InventoryDefinitionViewModel : EntityViewModel, IInventoryDefinition
    {
        private string name;

        private bool isPublic;

        private string @namespace;

        private IStorageReference storage;

        public InventoryDefinitionViewModel(InventoryDefinition boxedObject)
        : this()
        {
            if (boxedObject == null)
            {
                throw new System.ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        protected InventoryDefinitionViewModel()
        {
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (Equals(value, this.name))
                {
                    return;
                }
                else
                {
                    this.name = value;
                    this.RaisePropertyChangedEvent("Name");
                }
            }
        }

        public bool IsPublic
        {
            get
            {
                return this.isPublic;
            }

            set
            {
                if (Equals(value, this.isPublic))
                {
                    return;
                }
                else
                {
                    this.isPublic = value;
                    this.RaisePropertyChangedEvent("IsPublic");
                }
            }
        }

        public string Namespace
        {
            get
            {
                return this.@namespace;
            }

            set
            {
                if (Equals(value, this.@namespace))
                {
                    return;
                }
                else
                {
                    this.@namespace = value;
                    this.RaisePropertyChangedEvent("Namespace");
                }
            }
        }

        public IStorageReference Storage
        {
            get
            {
                return this.storage;
            }

            set
            {
                if (value == this.storage)
                {
                    return;
                }
                else
                {
                    this.storage = value;
                    this.RaisePropertyChangedEvent("Storage");
                }
            }
        }

        #region IEquatable
        public bool Equals(IInventoryDefinition other)
        {
            return InventoryDefinitionMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
