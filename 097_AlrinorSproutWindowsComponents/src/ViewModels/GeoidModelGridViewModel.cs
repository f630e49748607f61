using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Represents the data and actions relative to a <see cref="IGeoidModel"/>
    /// </summary>
    /// <seealso cref="DomainItemViewModel" />
    public sealed class GeoidModelGridViewModel : DomainItemViewModel
    {
        #region Fields

        /// <summary>
        /// These three hold deferred translations, so a grid column pays for the enum translation
        /// only when its cell is first read; SetGeoidModel replaces all three on every model
        /// change.
        /// </summary>
        private FastLazy<string> coordinateSystem;
        private FastLazy<string> geodeticDatum;
        private IGeoidModel geoidModel;
        private FastLazy<string> interpolationMethod;
        private bool applyOnLocalSide;
        private string description;
        private string ellipsoidName;
        private string filePath;
        private DateTime lastModified;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidModelGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="geoidModel">The current geoid model.</param>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The name of the resource for image.</param>
        public GeoidModelGridViewModel(DomainItemViewModelContext context, IGeoidModel geoidModel, String name, String toolTip, String imageKey, DateTime datetime)
            : base(context, geoidModel as IDomainObject, name, toolTip, imageKey, datetime)
        {
            // The base constructor has already run with the model cast to IDomainObject, so this
            // check only stops SetGeoidModel from being given null here; the null branch of
            // SetGeoidModel is reached only through a later replacement.
            if (geoidModel == null)
            {
                throw new ArgumentNullException(Properties.Resources.ProjectItemTreeViewModel_ErrorMessage_NullItem);
            }

            this.SetGeoidModel(geoidModel);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether apply on local side is used.
        /// </summary>
        public bool ApplyOnLocalSide
        {
            get { return this.applyOnLocalSide; }
            private set { this.applyOnLocalSide = value; }
        }

        /// <summary>
        /// Gets a value indicating whether can display apply on local side is used.
        /// </summary>
        public bool CanDisplayApplyOnLocalSide
        {
            get
            {
                // True only for a projection geoid whose ellipsoid name matches the deprecated
                // WGS84 ellipsoid. Since EllipsoidName is set only from a field file, a model with
                // no registered field file never shows this option.
                return this.geoidModel != null
                && string.Equals(this.EllipsoidName, Ellipsoid.WGS84EllipsoidDeprecated.Name)
                && this.geoidModel.CoordinateSystem == CoordinateSystemKind.Projected;
            }
        }

        /// <summary>
        /// Gets the localized name of the coordinate sytem on which the geoid model relies.
        /// </summary>
        public string CoordinateSystem
        {
            get { return this.coordinateSystem.Value; }
        }

        /// <summary>
        /// Gets or sets the description of the geoid model.
        /// </summary>
        public String Description
        {
            get { return this.description; }
            private set { this.description = value; }
        }

        /// <summary>
        /// Gets or sets the name of the ellipsoid to which the geoid model refer to.
        /// </summary>
        public String EllipsoidName
        {
            get { return this.ellipsoidName; }
            private set { this.ellipsoidName = value; }
        }

        /// <summary>
        /// Gets or sets the path of the FIELD file.
        /// </summary>
        public String FilePath
        {
            get { return this.filePath; }

            private set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// Gets the geodetic datum of the geoid model.
        /// </summary>
        public String GeodeticDatum
        {
            get { return this.geodeticDatum.Value; }
        }

        /// <summary>
        /// Gets the localized name of the interpolation method used when projecting the geoid model values in projection space.
        /// </summary>
        public String InterpolationMethod
        {
            get { return this.interpolationMethod.Value; }
        }

        /// <summary>
        /// Gets or sets the last time the geoid model was modified.
        /// </summary>
        public DateTime LastModified
        {
            get { return this.lastModified; }
            private set { this.lastModified = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the geoid model with new one.
        /// </summary>
        /// <param name="modifiedGeoidModel">The modified GeoidModel.</param>
        /// <param name="entityRepresentation">Entity representation associated with the domain object.</param>
        public void UpdateGeoidModel(GeoidModel modifiedGeoidModel, EntityRepresentation entityRepresentation)
        {
            this.ReplaceDomainObject(modifiedGeoidModel, entityRepresentation);
        }

        /// <summary>
        /// Called when the domain item has been replaced.
        /// </summary>
        /// <param name="oldObject">The old model.</param>
        /// <param name="newObject">The new model.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Here the base runs before the fields are refreshed, while the CSCS grid row does it
            // the other way round; anything the base raises on replacement sees the old values
            // here.
            base.OnReplaceDomainObject(oldObject, newObject);
            this.SetGeoidModel((IGeoidModel)newObject);
        }

        /// <summary>
        /// Sets the geoid model to be used in the current view model instance.
        /// </summary>
        /// <param name="newGeoidModel">The new geoid model.</param>
        private void SetGeoidModel(IGeoidModel newGeoidModel)
        {
            this.geoidModel = newGeoidModel;

            if (this.geoidModel != null)
            {
                // Retrieve the name and description.
                GeoidFieldFileInfo geoidFieldFileInfo;

                // A registered field file is the richer source: it alone supplies description,
                // ellipsoid, local-side flag and interpolation method. Without one, only the
                // model's own file name is known.
                if (GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(this.geoidModel, out geoidFieldFileInfo))
                {
                    // If from Field store, get description & file path
                    this.Description = geoidFieldFileInfo.Description;
                    this.FilePath = geoidFieldFileInfo.FullPath;
                    // A field file with no ellipsoid shows the translated "None" text, whereas a
                    // model with no field file shows an empty string, so the two cases stay
                    // distinguishable in the grid.
                    this.EllipsoidName = geoidFieldFileInfo.Ellipsoid != null ? geoidFieldFileInfo.Ellipsoid.Name : Properties.Resources.None;
                    this.ApplyOnLocalSide = geoidFieldFileInfo.ApplyOnLocalSide;
                    this.interpolationMethod = EnumTranslationProvider.GetLazyTranslation(geoidFieldFileInfo.InterpolationKind);
                }
                else
                {
                    // In DWF, the description is the name but with no name
                    this.Description = string.Empty;
                    this.FilePath = this.geoidModel.FileName;
                    this.EllipsoidName = string.Empty;
                    this.ApplyOnLocalSide = false;
                    // Reset explicitly because a replaced model may have had a field file while
                    // the new one does not, and the old translation would otherwise remain.
                    this.interpolationMethod = FastLazy.Empty;
                }

                // Name, date, datum and coordinate system come from the model in both branches, so
                // they stay current even when the field file is found.
                this.Name = this.geoidModel.Name;
                this.LastModified = this.geoidModel.LastModified();
                this.geodeticDatum = EnumTranslationProvider.GetLazyTranslation(this.geoidModel.GeodeticDatum);
                this.coordinateSystem = EnumTranslationProvider.GetLazyTranslation(this.geoidModel.CoordinateSystem);
            }
            else
            {
                // Every field is reset to an empty value so no detail from the previous model
                // survives a replacement with null; LastModified uses DateTime.MinValue as the "no
                // date" value.
                this.Name = string.Empty;
                this.Description = string.Empty;
                this.EllipsoidName = string.Empty;
                this.LastModified = DateTime.MinValue;
                this.geodeticDatum = FastLazy.Empty;
                this.coordinateSystem = FastLazy.Empty;
                this.FilePath = string.Empty;
                this.ApplyOnLocalSide = false;
                this.interpolationMethod = FastLazy.Empty;
            }
        }

        #endregion Methods
    }
}
