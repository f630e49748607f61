using System.IO;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed partial class CscsModelFlyoutViewModel
    {
        /// <summary>
        /// Accepting a field file the user picked (the flyout is then editable and valid) gives the
        /// transformation set a new CSCS model of that file under the entered name; the model
        /// already on the set, shown read-only, is left as it is.
        /// </summary>
        public void OnOk(object o)
        {
            if (IsReadOnly || !IsValid || CscsFieldFileInfo == null)
            {
                return;
            }

            transformationSet.CscsModel = new CscsModel
            {
                Name = Name,
                ModelKind = CscsFieldFileInfo.ModelKind,
                FileName = Path.GetFileName(CscsFieldFileInfo.FullPath),
                LocalFileName = CscsFieldFileInfo.FullPath
            };
            Update(transformationSet.CscsModel);
            IsReadOnly = true;
        }
    }
}
