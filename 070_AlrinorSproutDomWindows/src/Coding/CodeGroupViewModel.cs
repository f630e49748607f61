#region Using Directives

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;


using static System.String;

#endregion

namespace Alrinor.Sprout.Dom.Windows.Coding
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CodeGroupMetadata))]
    public class CodeGroupViewModel : SproutDomainViewModel, ICodeGroup, IMetadataProvider, IEquatable<ICodeGroup>
    {
        #region Public Properties

        /// <inheritdoc />
        public FeatureStyleSource StyleSource
        {
            get
            { return this.styleSource; }
            set
            {
                if (Equals(this.styleSource, value)) { return; }

                if (value == FeatureStyleSource.Default)
                {
                    throw new ArgumentException("Default FeatureStyles are only valid for code sets.", "value");
                }

                this.styleSource = value;

               this.RaisePropertyChangedEvent(nameof(StyleSource));              
            }
        }
        #endregion
        protected CodeGroupViewModel()
        {
            this.activatedOnInstrument = true;
            codes = new List<ICode>();
        }

        public CodeGroupViewModel(CodeGroup boxedObject)
            : this()
        {
            if (boxedObject == null) { throw new ArgumentNullException("boxedObject"); }

            this.BoxedObject = boxedObject;
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                if (Equals(value, this.name)) { return; }
                this.name = value;
                this.RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public CodeGroupFlags CodeGroupFlags
        {
            get { return this.codeGroupFlags; }
            set
            {
                if (Equals(value, this.codeGroupFlags)) { return; }
                this.codeGroupFlags = value;
                this.RaisePropertyChangedEvent(nameof(CodeGroupFlags));
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (Equals(value, this.description)) { return; }
                this.description = value;               
                this.RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public bool ActivatedOnInstrument
        {
            get { return this.activatedOnInstrument; }
            set
            {
                if (Equals(value, this.activatedOnInstrument)) { return; }
                this.activatedOnInstrument = value;
                this.RaisePropertyChangedEvent(nameof(ActivatedOnInstrument));
            }
        }

        /// <inheritdoc />
        public IFeatureStyle Style
        {
            get { return this.style; }
            set
            {
                if (ReferenceEquals(value, this.style)) { return; }

                this.style = value;

                this.RaisePropertyChangedEvent(nameof(Style));
            }
        }

        /// <inheritdoc />
        public ILayer Layer
        {
            get { return this.layer; }
            set
            {
                if (ReferenceEquals(value, this.layer)) { return; }
                this.layer = value;
                this.RaisePropertyChangedEvent(nameof(Layer));
            }
        }
        public List<ICode> Codes
        {
            get { return this.codes; }
            private set
            {
                if (Equals(value, this.codes)) { return; }
                this.codes = value;
                this.RaisePropertyChangedEvent(nameof(Codes));
            }
        }

        /// <inheritdoc />
        public bool Equals(ICodeGroup other)
        {
            return CodeGroupMetadata.AreEqual(this, other);
        }

        #region Fields
        private FeatureStyleSource styleSource;
        private string name;
        private CodeGroupFlags codeGroupFlags;
        private string description;
        private bool activatedOnInstrument;
        private IFeatureStyle style;
        private ILayer layer;
        private List<ICode> codes;
        #endregion
    }
}
