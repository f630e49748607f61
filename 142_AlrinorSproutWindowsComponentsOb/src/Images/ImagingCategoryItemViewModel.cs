/*
 * View model for the Images category node in the inspector tree. The constructor copies the icon,
 * the name (also used as Id) and the parent template keys from an EntityRepresentation, and sets
 * the node as used and showing detail. Each bindable setter compares with Equals and raises change
 * notification only when the value differs. DataTemplateKey accepts only its first non-null value.
 */
using Alrinor.Sprout.Windows.Components.ObjectInspector.Panels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
    /// <summary>
    /// Node view model used for the Images category node in the Object Inspector tree
    /// </summary>
    internal class ImagingCategoryItemViewModel : BaseViewModel, IContainsDetail
    {
        private int _customCount;
        private string _dataTemplateKey;
        private bool _isUsed;
        private string[] _parentDataTemplateKeys;
        private bool _showDetail;

        internal ImagingCategoryItemViewModel(EntityRepresentation representation)
        {
            Icon = representation.Icon;
            IsUsed = true;
            // Name and Id both receive representation.Name.
            Name = Id = representation.Name;
            DataTemplateKeys = representation.ParentDataTemplateKeys;
            ShowDetail = true;
        }

        /// <summary>
        /// Always true, whatever ShowDetail holds.
        /// </summary>
        public bool ContainsDetails
        {
            get
            {
                return true;
            }
        }

        public int CustomCount
        {
            get { return _customCount; }
            set
            {
                if (Equals(value, _customCount)) return;
                _customCount = value;
                NotifyOfPropertyChange(() => CustomCount);
            }
        }

        public string DataTemplateKey
        {
            get { return _dataTemplateKey; }
            set
            {
                // Write-once rule: for example, ImagesTreeBuilder sets "ImageCategoryDataTemplate"
                // first, and any later value returns here with no notification. Assigning null
                // while the field is still null also has no effect, because Equals(null, null) is
                // true.
                if (_dataTemplateKey != null)
                {
                    // always prefer the data template key taken from the image viewModel definition
                    return;
                }

                if (Equals(value, _dataTemplateKey)) return;
                _dataTemplateKey = value;
                NotifyOfPropertyChange(() => DataTemplateKey);
            }
        }

        public string[] DataTemplateKeys
        {
            get { return _parentDataTemplateKeys; }
            set
            {
                // Equals on arrays compares references, so a new array with the same contents
                // still replaces the old one and raises notification.
                if (Equals(value, _parentDataTemplateKeys)) return;
                _parentDataTemplateKeys = value;
                NotifyOfPropertyChange(() => DataTemplateKeys);
            }
        }

        public bool IsUsed
        {
            get { return _isUsed; }
            set
            {
                if (Equals(value, _isUsed)) return;
                _isUsed = value;
                NotifyOfPropertyChange(() => IsUsed);
            }
        }

        /// <summary>
        /// Plain auto-property, so setting it from code raises no change notification.
        /// </summary>
        public NodeViewModel<ImageGridViewModel> SelectedItem { get; set; }

        public bool ShowDetail
        {
            get { return _showDetail; }
            set
            {
                if (Equals(value, _showDetail)) return;
                _showDetail = value;
                NotifyOfPropertyChange(() => ShowDetail);
            }
        }
    }
}
