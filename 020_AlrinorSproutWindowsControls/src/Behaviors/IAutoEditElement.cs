namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Provides an element that has an option to auto-edit.
    /// </summary>
    public interface IAutoEditElement
    {
        /// <summary>
        /// Gets or sets a value indicating whether to start editing the first column when the element loads.
        /// </summary>
        /// <remarks>
        /// The element is responsible for setting this property to <see langword="false"/> after editing has started.
        /// </remarks>
        bool StartEditOnFirstColumnOnLoad { get; set; }
    }
}
