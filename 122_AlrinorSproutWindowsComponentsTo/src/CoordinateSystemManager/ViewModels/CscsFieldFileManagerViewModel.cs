/*
 * Caliburn.Micro screen that also implements IDataErrorInfo for a dialog over a transformation
 * set. As the members stand, every getter returns a constant, every setter and action method has
 * an empty body, and the constructor stores nothing. The readonly and private fields therefore
 * keep their default values, no state is shared between calls, and calls may come in any order.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    // (namespace in no part) using Alrinor.Sprout.Resources;
    // (namespace in no part) using Alrinor.Sprout.Windows.Components.CoordinateSystems;

    using NLog;

    /// <summary>The view model of the cscs field file manager dialog.</summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class CscsFieldFileManagerViewModel : Caliburn.Micro.Screen, IDataErrorInfo
    {
        /// <summary>
        /// The logger to use for this class.
        /// </summary>
        private static readonly Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The transformation set that this view model represents.
        /// </summary>
        private readonly ITransformationSet transformationSet;

        /// <summary>Whether this view model should be created when the transformation set is of cscs model kind only once.</summary>
        private readonly bool createOnlyOnce;

        /// <summary>Whether cscs tranformation sets should be imported.</summary>
        private bool allowCscsTransformationSet;

        /// <summary>The view model for the cscs field file.</summary>
        private CscsFieldFileViewModel cscsFieldFileViewModel;

        /// <summary>Initializes a new instance of the <see cref="CscsFieldFileManagerViewModel"/> class.</summary>
        /// <param name="transformationSet">The transformation set that this view model represents.</param>
        public CscsFieldFileManagerViewModel(ITransformationSet transformationSet)
        {
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            // DisplayName always returns null, whatever transformation set was passed to the
            // constructor, so any window title built from it gets no text.
            get { return null; }
        }

        /// <summary>
        /// Gets the text to use for the self descriptive part in the dialog title.
        /// </summary>
        public string FinalizeDisplayName
        {
            // Returns null for every instance; nothing here reads the transformation set or a
            // name.
            get { return null; }
        }

        /// <summary>Gets or sets a value indicating whether the page is finished.</summary>
        public bool PageFinished
        {
            // Always reads true, so the page counts as finished from the moment the view model
            // exists.
            get { return true; }

            // The body is empty, so an assigned false is dropped and the getter above still
            // returns true; no change notification is raised either.
            set
            {
            }
        }

        /// <summary>Gets the view model for the cscs field file.</summary>
        public CscsFieldFileViewModel CscsFieldFileViewModel
        {
            // Always returns null, so bindings to the child view model see nothing, and the
            // cscsFieldFileViewModel field is never read here.
            get { return null; }

            // The private setter drops its value, so the backing field cscsFieldFileViewModel
            // stays null.
            private set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether the transformation set is exported.
        /// </summary>
        public bool IsExporter
        {
            // Returns true; with IsImporter also returning true, a view bound to both sees the set
            // as exporter and importer at once.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the transformation set is imported.
        /// </summary>
        public bool IsImporter
        {
            // Constant true, independent of allowCscsTransformationSet, which nothing assigns.
            get { return true; }
        }

        /// <summary>
        /// Gets the tooltip to use for validation purposes.
        /// </summary>
        public string ValidationToolTip
        {
            // Null for every instance, so a binding to this tooltip shows no validation text.
            get { return null; }
        }

        /// <summary>Gets an error message indicating what is wrong with this object.</summary>
        public string Error
        {
            // Under the IDataErrorInfo contract, a null result reports no object-level error, so
            // the object never appears invalid as a whole.
            get { return null; }
        }

        /// <summary>Gets or sets the name of the transformation set.</summary>
        public string Name
        {
            // Name always reads null, even right after a value is set.
            get { return null; }

            // The empty setter keeps nothing, so a round trip of setting "A" and reading it back
            // yields null.
            set
            {
            }
        }

        /// <summary>Gets the error message for the property with the given name.</summary>
        /// <param name="columnName">
        /// The name of the property whose error message to get.
        /// </param>
        /// <returns>The error message for the property.</returns>
        public string this[string columnName]
        {
            // Returns null for any columnName, including unknown names, so IDataErrorInfo
            // validation never flags a property.
            get { return null; }
        }

        /// <summary>Handles the cancel action of the dialog.</summary>
        public void OnCancel()
        {
        }

        /// <summary>Handles the OK action of the dialog.</summary>
        public void OnOk()
        {
        }

        /// <summary>
        /// Gets the geoid model field file.
        /// </summary>
        public void GetGeoidModelFieldFile()
        {
        }

        /// <summary>
        /// Checks the two given values.
        /// </summary>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        /// <returns>The result of the check.</returns>
        private static bool hasFieldFile(object first, object second)
        {
            // Returns true for any pair of arguments, two nulls included, since neither parameter
            // is read.
            return true;
        }

        /// <summary>
        /// Handler of property changed events.
        /// </summary>
        /// <param name="propertyName">The name of the changed property.</param>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity")]
        private void onPropertyChanged(string propertyName)
        {
        }
    }
}
