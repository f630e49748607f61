/*
 * Holds the data that describes one flyout: its title, tooltip, identifier, category key, related
 * property definition and the view model behind it. Each property reads and writes its own private
 * field with no checks, so every value starts as null until assigned and can be replaced at any
 * time. The flyout settings factories create an instance and fill in the title, identifier, view
 * model and tooltip.
 */
using System.Windows;
using Caliburn.Micro;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter.FlyoutSettings
{
    public class FlyoutSettings
    {
        public string CategoryKey
        {
            get
            {
                return this._categoryKey;
            }
            set
            {
                this._categoryKey = value;
            }
        }

        public string FlyoutId
        {
            get
            {
                return this._flyoutId;
            }
            set
            {
                this._flyoutId = value;
            }
        }

        public PropertyDefinition PropertyDefinition
        {
            get
            {
                return this._propertyDefinition;
            }
            set
            {
                this._propertyDefinition = value;
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return this._toolTip;
            }
            set
            {
                this._toolTip = value;
            }
        }

        /// <summary>
        /// Typed as Caliburn.Micro's PropertyChangedBase, so any view model built on that base can
        /// be assigned, such as the image point and reduced measurement flyout view models.
        /// </summary>
        public PropertyChangedBase ViewModel
        {
            get
            {
                return this._viewModel;
            }
            set
            {
                this._viewModel = value;
            }
        }

        private string _categoryKey;

        private string _flyoutId;

        private PropertyDefinition _propertyDefinition;

        private string _title;

        private string _toolTip;

        private PropertyChangedBase _viewModel;
    }
}
