using System.Linq;

namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class LineThicknessSelectorItem
    {
        private bool isCode;
        private bool isLayer;
        private bool isSelected;

        /// <summary>
        /// Gets a value indicating whether the item offers one of the selector's predefined thicknesses.
        /// </summary>
        public bool IsPredefined
        {
            get { return !isCode && !isLayer && LineThicknessSelector.PredefinedThicknesses.Contains(_thickness); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item stands for the thickness of the code.
        /// </summary>
        public bool IsCode
        {
            get { return isCode; }
            set { isCode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item stands for the thickness of the layer.
        /// </summary>
        public bool IsLayer
        {
            get { return isLayer; }
            set { isLayer = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is selected in the list.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyOfPropertyChange("IsSelected");
            }
        }
    }
}
