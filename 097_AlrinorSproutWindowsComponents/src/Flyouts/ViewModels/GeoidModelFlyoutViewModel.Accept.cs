using System.IO;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed partial class GeoidModelFlyoutViewModel
    {
        /// <summary>
        /// Accepting a field file the user picked (the flyout is then editable and valid) gives the
        /// transformation set a new geoid model of that file under the entered name; the model
        /// already on the set, shown read-only, is left as it is.
        /// </summary>
        public void OnOk(object o)
        {
            if (IsReadOnly || !IsValid || GeoidFieldFileInfo == null)
            {
                return;
            }

            transformationSet.GeoidModel = new GeoidModel
            {
                Name = Name,
                CoordinateSystem = GeoidFieldFileInfo.SystemKind,
                FileName = Path.GetFileName(GeoidFieldFileInfo.FullPath),
                LocalFileName = GeoidFieldFileInfo.FullPath
            };
            Update(transformationSet.GeoidModel);
            IsReadOnly = true;
        }
    }
}
