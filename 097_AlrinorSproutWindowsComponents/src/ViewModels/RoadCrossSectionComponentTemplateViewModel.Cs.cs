using Alrinor.Sprout.Dom;
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// View model for a road cross section component's template.
    /// </summary>
    public sealed class RoadCrossSectionComponentTemplateViewModel
    {
        #region Fields

        private string material;

        private int numberOfPoints;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadCrossSectionComponentTemplateViewModel"/> class.
        /// </summary>
        public RoadCrossSectionComponentTemplateViewModel()
        {
            // A new template starts with the localized default material and one point, so a
            // freshly added grid row already has usable values.
            this.Material = Properties.Resources.RoadCrossSectionComponentMaterialDefault;
            this.NumberOfPoints = 1;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the component material.
        /// </summary>
        public string Material
        {
            get
            {
                return this.material;
            }

            // Null or empty material is stored as given.
            set
            {
                this.material = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of points for the component.
        /// </summary>
        public int NumberOfPoints
        {
            get
            {
                return this.numberOfPoints;
            }

            // Any integer is accepted here, including zero and negative counts, so range checks
            // must happen wherever the value is used.
            set
            {
                this.numberOfPoints = value;
            }
        }

        #endregion
    }
}
