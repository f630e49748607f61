using System;

using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Cscs model grid view model.
    /// </summary>
    /// <seealso cref="DomainItemViewModel" />
    public sealed class CscsModelGridViewModel : DomainItemViewModel
    {
        #region Fields
        private ICscsModel cscsModel;
        /// <summary>
        /// Deferred translations, as in the geoid row: each enum is translated only when its column
        /// is first read, and all four are replaced on each model change.
        /// </summary>
        private FastLazy<string> datumKind;
        private FastLazy<string> interpolationKind;
        private FastLazy<string> modelKind;
        private FastLazy<string> systemKind;
        private DateTime lastModified;
        private string filePath;
        private string originalFileName;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CscsModelGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="cscsModel">The current CSCS model.</param>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The name of the resource for image.</param>
        public CscsModelGridViewModel(DomainItemViewModelContext context, ICscsModel cscsModel, String name, String toolTip, String imageKey, DateTime datetime)
            : base(context, cscsModel as IDomainObject, name, toolTip, imageKey, datetime)
        {
            if (cscsModel == null)
            {
                // The literal resource key is passed as the parameter name, not the translated
                // message the geoid row uses, so the exception text shows the key itself.
                throw new ArgumentNullException("ProjectItemTreeViewModel_ErrorMessage_NullItem");
            }

            this.SetCscsModel(cscsModel);
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the date of last modification.
        /// </summary>
        /// <value>
        /// The date of last modification.
        /// </value>
        public DateTime LastModified
        {
            get { return this.lastModified; }
            private set { this.lastModified = value; }
        }

        /// <summary>
        /// Gets the kind of the model.
        /// </summary>
        /// <value>
        /// The kind of the model.
        /// </value>
        public string ModelKind
        {
            get { return this.modelKind.Value; }
        }

        /// <summary>
        /// Gets the path of the FIELD file.
        /// </summary>
        /// <value>
        /// The path of the FIELD file.
        /// </value>
        public String FilePath
        {
            get { return this.filePath; }

            private set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// Gets the kind of the datum.
        /// </summary>
        /// <value>
        /// The kind of the datum.
        /// </value>
        public string DatumKind
        {
            get { return this.datumKind.Value; }
        }

        /// <summary>
        /// Gets the kind of the interpolation.
        /// </summary>
        /// <value>
        /// The kind of the interpolation.
        /// </value>
        public string InterpolationKind
        {
            get { return this.interpolationKind.Value; }
        }

        /// <summary>
        /// Gets the kind of the system.
        /// </summary>
        /// <value>
        /// The kind of the system.
        /// </value>
        public string SystemKind
        {
            get { return this.systemKind.Value; }
        }

        /// <summary>
        /// Gets the original name of the file.
        /// </summary>
        /// <value>
        /// The original name of the file.
        /// </value>
        public string OriginalFileName
        {
            get { return this.originalFileName; }

            private set
            {
                this.originalFileName = value;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the CSCS model with new one.
        /// </summary>
        /// <param name="modifiedCscsModel">The modified CSCS model.</param>
        public void UpdateCscsModel(CscsModel modifiedCscsModel, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
        {
            this.ReplaceDomainObject(modifiedCscsModel, entityRepresentation);
        }

        /// <summary>
        /// Called when the domain item has been replaced.
        /// </summary>
        /// <param name="oldObject">The old model.</param>
        /// <param name="newObject">The new model.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The fields are refreshed before the base is notified, so anything the base raises on
            // replacement already reads the new model's values.
            this.SetCscsModel((ICscsModel)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Sets the CSCS model to be used in the current view model instance.
        /// </summary>
        /// <param name="newCscsModel">The new CSCS model.</param>
        private void SetCscsModel(ICscsModel newCscsModel)
        {
            this.cscsModel = newCscsModel;

            if (this.cscsModel != null)
            {
                CscsFieldFileInfo cscsFieldFileInfo;

                // Datum, interpolation and system kinds plus the original file name exist only in
                // a registered field file; otherwise these columns show empty and FilePath falls
                // back to the model's file name.
                if (CscsModelManager.Instance.TryGetCscsFieldFileInfo(this.cscsModel, out cscsFieldFileInfo))
                {
                    // If from Field store, get kinds & file path
                    this.FilePath = cscsFieldFileInfo.FullPath;
                    this.datumKind = EnumTranslationProvider.GetLazyTranslation(cscsFieldFileInfo.DatumKind);
                    this.interpolationKind = EnumTranslationProvider.GetLazyTranslation(cscsFieldFileInfo.InterpolationKind);
                    this.systemKind = EnumTranslationProvider.GetLazyTranslation(cscsFieldFileInfo.SystemKind);
                    this.OriginalFileName = cscsFieldFileInfo.OriginalFileName;
                }
                else
                {
                    this.FilePath = this.cscsModel.FileName;
                    // Reset explicitly so a model replacing one that had a field file does not
                    // keep that file's kinds.
                    this.datumKind = FastLazy.Empty;
                    this.interpolationKind = FastLazy.Empty;
                    this.systemKind = FastLazy.Empty;
                    this.OriginalFileName = string.Empty;
                }

                this.Name = this.cscsModel.Name;
                this.LastModified = this.cscsModel.LastModified();
                // Model kind always comes from the model itself, so it is filled whether or not a
                // field file is registered.
                this.modelKind = EnumTranslationProvider.GetLazyTranslation(this.cscsModel.ModelKind);
            }
            else
            {
                // All values are cleared so nothing from the previous model remains after a
                // replacement with null; DateTime.MinValue stands for "no date".
                this.Name = string.Empty;
                this.LastModified = DateTime.MinValue;
                this.modelKind = FastLazy.Empty;
                this.FilePath = string.Empty;
                this.datumKind = FastLazy.Empty;
                this.interpolationKind = FastLazy.Empty;
                this.systemKind = FastLazy.Empty;
                this.OriginalFileName = string.Empty;
            }
        }
        #endregion Methods
    }
}
