#region Using Directives

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

using static System.String;

#endregion

namespace Alrinor.Sprout.Dom.Windows.Coding
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(FreeCodeMetadata))]
    public class FreeCodeViewModel : GroupableViewModel, ICodeContainer, IFreeCode, IEquatable<IFreeCode>
    {
        #region Public Properties

        /// <inheritdoc />
        public DateTime AbsoluteDateTime { get { return FreeCodeExtensions.AbsoluteDateTime(this); } }

        public IList<object> AvailableCodes
        {
            get { return this.availableCodes; }
            set
            {
                if (Equals(this.availableCodes, value)) { return; }
                this.availableCodes = value;
                this.NotifyOfPropertyChange(nameof(AvailableCodes));
            }
        }

        public string CodeAttributeSummary { get { return this.codeAttributeSummary; } set { if (this.codeAttributeSummary == value) { return; } this.codeAttributeSummary = value; this.NotifyOfPropertyChange(nameof(CodeAttributeSummary)); } }

        /// <inheritdoc/>
        public ICodeInstance CodeInstance { get { return this.codeInstances?.FirstOrDefault(); } }

        public List<ICodeInstance> CodeInstanceContainer
        {
            get { return this.CodeInstances; }
            set
            {
                if (Equals(value, this.codeInstances)) { return; }
                this.CodeInstances = value;
                this.NotifyOfPropertyChange(nameof(CodeInstanceContainer));
            }
        }

        /// <summary>
        /// Gets or sets the selected code.
        /// </summary>
        public object SelectedCode
        {
            get { return this.selectedCode; }
            set
            {
                if (this.selectedCode == value) { return; }

                this.selectedCode = value;
                if (IsDeferred) { Execute.DeferOnUIThread(() => { selectedCode = value; }); }
                this.NotifyOfPropertyChange(nameof(SelectedCode));
            }
        }
        #endregion

        protected FreeCodeViewModel()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FreeCodeViewModel" /> class.
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="ArgumentNullException"><c>boxedObject</c> is <c>null</c>.</exception>
        public FreeCodeViewModel(FreeCode boxedObject)
            : this()
        {
            if (boxedObject == null) { throw new ArgumentNullException("boxedObject"); }

            this.BoxedObject = boxedObject;
        }

        public DateTime DateTime
        {
            get { return this.dateTime; }
            set
            {
                if (Equals(value, this.dateTime)) { return; }
                this.dateTime = value;
                this.RaisePropertyChangedEvent(nameof(DateTime));
            }
        }

        public TimeSpan TimeOffset
        {
            get { return this.timeOffset; }
            set
            {
                if (Equals(value, this.timeOffset)) { return; }
                this.timeOffset = value;
                this.RaisePropertyChangedEvent(nameof(TimeOffset));
            }
        }

        public List<ICodeInstance> CodeInstances
        {
            get { return this.codeInstances; }
            set
            {
                if (Equals(value, this.codeInstances)) { return; }
                this.codeInstances = value;
                this.RaisePropertyChangedEvent(nameof(CodeInstanceContainer));
            }
        }

        /// <inheritdoc/>
        public bool Equals(IFreeCode other)
        {
            return FreeCodeMetadata.AreEqual(this, other);
        }

        #region Fields
        private IList<object> availableCodes;
        private string codeAttributeSummary;
        private object selectedCode;
        private DateTime dateTime;
        private TimeSpan timeOffset;

        private List<ICodeInstance> codeInstances;
        #endregion
    }
}
