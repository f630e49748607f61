using System;
using System.Collections.Specialized;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems
{
    /// <summary>
    /// Rename item for an image; the new name is written straight to the image's view model.
    /// </summary>
    internal class ImageDataSourceItem : RenameToolDataSourceItem
    {
        public ImageDataSourceItem(DomainItemViewModelContext context, Entity item)
            : base(context, item)
        {
            var image = item as Image;

            // Non-images fail at construction with the same-type message.
            if (image == null)
            {
#if OTHER_DOMAIN_VERSION
                throw new ArgumentException(string.Format(Properties.Resources.ExceptionMsg_AllItemsMustHaveSameType, ExceptionStrings.ItemsMustBeOfTypeImages));
#endif
            }

            this.SourceValue = image.Name;
        }

        public override string DisplayTypeName => Properties.Resources.RenameTool_ImageType;

        public override System.Collections.Generic.IEnumerable<Model.Windows.ISproutDomainViewModel> Commit()
        {
            var retVal = new System.Collections.Generic.List<Model.Windows.ISproutDomainViewModel>();
            // When the view model is not an image view model, nothing is renamed or committed and
            // an empty list is returned.
            if (this.DomainViewModel is Dom.Windows.Imaging.ImageViewModel imageModel)
            {
                imageModel.Name = this.RenamedValue;
                this.DomainViewModel.Commit();
                retVal.Add(imageModel);
            }

            return retVal;
        }

        public override bool IsCompatible(OrderedDictionary sourceItems)
        {
            // An empty or null selection accepts any item; otherwise the first item must wrap an
            // image.
            return sourceItems is null || sourceItems.Count == 0 || sourceItems[0] is RenameToolDataSourceItem existingRenameToolItem && existingRenameToolItem.DomainObject is Image;
        }
    }
}
