namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Interface that defines the validation of a image name
    /// </summary>
    public interface IImageNameValidator
    {
        /// <summary>
        /// Validates the name of the image.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The validation result.</returns>
        string ValidateImageName(string name, ImageGridViewModelBasic imageVm);
    }
}
