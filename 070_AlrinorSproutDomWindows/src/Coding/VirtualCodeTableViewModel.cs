namespace Alrinor.Sprout.Dom.Windows.Coding
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    
    /// <summary>
    /// Defines the view model for the <see cref="VirtualCodeTable" /> class.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CodeTableMetadata))]
    public class VirtualCodeTableViewModel : SproutDomainViewModel, ICodeTable, IMetadataProvider, IEquatable<ICodeTable>
    {
        private DateTime created = DateTime.Now;
        private string defaultClassification;
        private string name;
        private string description;
        private IContact creator;
        private List<ICodeGroup> codeGroups = new List<ICodeGroup>();
        private List<ILayer> layers = new List<ILayer>();
        private List<IBlock> blocks = new List<IBlock>();
        private List<ILineStyle> lineStyles = new List<ILineStyle>();

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualCodeTableViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The boxed instance.</param>
        public VirtualCodeTableViewModel(VirtualCodeTable boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException(nameof(boxedObject));

            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualCodeTableViewModel"/> class.
        /// </summary>
        protected VirtualCodeTableViewModel()
            : base()
        {
        }
        #endregion Construction

        /// <summary>
        /// Gets or sets the <see cref="Created"/> value.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return this.created;
            }

            set
            {
                if (object.Equals(value, this.created))
                    return;

                this.created = value;
                this.RaisePropertyChangedEvent(nameof(Created));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="DefaultClassification"/> value.
        /// </summary>
        public string DefaultClassification
        {
            get
            {
                return this.defaultClassification;
            }

            set
            {
                if (object.Equals(value, this.defaultClassification))
                    return;

                this.defaultClassification = value;
                this.RaisePropertyChangedEvent(nameof(DefaultClassification));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Name"/> value.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (object.Equals(value, this.name))
                    return;

                this.name = value;
                this.RaisePropertyChangedEvent(nameof(Name));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Description"/> value.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (object.Equals(value, this.description))
                    return;

                this.description = value;
                this.RaisePropertyChangedEvent(nameof(Description));
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Creator"/> value.
        /// </summary>
        public IContact Creator
        {
            get
            {
                return this.creator;
            }

            set
            {
                if (ReferenceEquals(value, this.creator))
                    return;

                this.creator = value;
                this.RaisePropertyChangedEvent(nameof(Creator));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="CodeGroups"/> value.
        /// </summary>
        public List<ICodeGroup> CodeGroups
        {
            get
            {
                return this.codeGroups;
            }

            private set
            {
                if (object.Equals(value, this.codeGroups))
                    return;

                this.codeGroups = value;
                this.RaisePropertyChangedEvent(nameof(CodeGroups));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="Layers"/> value.
        /// </summary>
        public List<ILayer> Layers
        {
            get
            {
                return this.layers;
            }

            private set
            {
                if (object.Equals(value, this.layers))
                    return;

                this.layers = value;
                this.RaisePropertyChangedEvent(nameof(Layers));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="Blocks"/> value.
        /// </summary>
        public List<IBlock> Blocks
        {
            get
            {
                return this.blocks;
            }

            private set
            {
                if (object.Equals(value, this.blocks))
                    return;

                this.blocks = value;
                this.RaisePropertyChangedEvent(nameof(Blocks));
            }
        }
        
        /// <summary>
        /// Gets the <see cref="LineStyles"/> value.
        /// </summary>
        public List<ILineStyle> LineStyles
        {
            get
            {
                return this.lineStyles;
            }

            private set
            {
                if (object.Equals(value, this.lineStyles))
                    return;

                this.lineStyles = value;
                this.RaisePropertyChangedEvent(nameof(LineStyles));
            }
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="ICodeTable" /> is equal to the current <see cref="ICodeTable" />.
        /// </summary>
        /// <param name="other">The <see cref="ICodeTable" /> to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified instance is equal to the current one; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ICodeTable other)
        {
            return CodeTableMetadata.AreEqual(this, other);
        }
        
    }
}
