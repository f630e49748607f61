/*
 * Handles the accept, cancel and can-open commands for the CAD settings code flyouts, builds the
 * annotation summary text, and fills the point, line and area code lists from the project's code
 * lookup table. Accepting an attribute flyout turns on validation in that flyout's editor, stops
 * if it reports errors, and otherwise updates the summary, copies the selected instance's
 * attributes into the CAD settings and saves them. Cancelling puts back the instance held in
 * orginalCodeInstance, and both accept and cancel clear that field afterwards. Only the first open
 * attribute flyout is handled, checked in the order point, line, area, alignment.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Controls;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Views;
    using Alrinor.Sprout.Workspace.Project;


    using Alrinor.Sprout.Interactivity;
    using Caliburn.Micro;

    using IValueConverter = System.Windows.Data.IValueConverter;

    /// <summary>
    /// Represents CAD conversion settings viewmodel
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        #region Methods

        /// <summary>
        /// Validation is switched on only when the user accepts. If the editor has errors, the
        /// method returns at once: the flyout stays open, validation stays on so the errors remain
        /// visible, and nothing is saved.
        /// </summary>
        private void AcceptCodeAttributes(object obj)
        {
            var view = (CADSettingsView)this.GetView();

            // The branches are exclusive, so if more than one flyout flag were set, only the first
            // in this order would be accepted and closed.
            if (this.IsPointCodeAttributesFlyoutOpen)
            {
                view.PointCodeAttributeEditor.IsValidationEnabled = true;
                if (view.PointCodeAttributeEditor.HasErrors)
                {
                    return;
                }

                view.PointCodeAttributeEditor.IsValidationEnabled = false;
                this.PointCodeAttributeSummary = CreateSummary(this.SelectedPointCodeInstance, this.PointCodes);
                this.isPointCodeAttributesFlyoutOpen = false;
                // The settings take the attributes of the edited instance, so the values the user
                // just validated are what get persisted.
                this.cadSettings.Value.PointCodeAttributes = this.SelectedPointCodeInstance.Attributes;
            }
            else if (this.IsLineCodeAttributesFlyoutOpen)
            {
                view.LineCodeAttributeEditor.IsValidationEnabled = true;
                if (view.LineCodeAttributeEditor.HasErrors)
                {
                    return;
                }

                view.LineCodeAttributeEditor.IsValidationEnabled = false;
                this.LineCodeAttributeSummary = CreateSummary(this.SelectedLineCodeInstance, this.LineCodes);
                this.isLineCodeAttributesFlyoutOpen = false;
                this.cadSettings.Value.LineCodeAttributes = this.SelectedLineCodeInstance.Attributes;
            }
            else if (this.IsAreaCodeAttributesFlyoutOpen)
            {
                view.AreaCodeAttributeEditor.IsValidationEnabled = true;
                if (view.AreaCodeAttributeEditor.HasErrors)
                {
                    return;
                }

                view.AreaCodeAttributeEditor.IsValidationEnabled = false;
                this.AreaCodeAttributeSummary = CreateSummary(this.SelectedAreaCodeInstance, this.AreaCodes);
                this.isAreaCodeAttributesFlyoutOpen = false;
                this.cadSettings.Value.AreaCodeAttributes = this.SelectedAreaCodeInstance.Attributes;
            }
            else if (this.IsAlignmentCodeAttributesFlyoutOpen)
            {
                view.AlignmentCodeAttributeEditor.IsValidationEnabled = true;
                if (view.AlignmentCodeAttributeEditor.HasErrors)
                {
                    return;
                }

                view.AlignmentCodeAttributeEditor.IsValidationEnabled = false;
                this.AlignmentCodeAttributeSummary = CreateSummary(this.SelectedAlignmentCodeInstance, this.LineCodes);
                this.isAlignmentCodeAttributesFlyoutOpen = false;
                this.cadSettings.Value.AlignmentCodeAttributes = this.SelectedAlignmentCodeInstance.Attributes;
            }

            // Dropping the kept original means a later cancel has nothing to restore for this
            // edit.
            this.orginalCodeInstance = null;
            // This runs even when no attribute flyout is open, in which case the settings are
            // saved with the values they already hold.
            this.SaveAndNotify(this.cadSettingsMediator, this.cadSettings, string.Empty);
        }

        /// <summary>
        /// Only closes the point annotation flyout; no annotation values are restored here.
        /// </summary>
        private void CancelCodeAnnotations(object obj)
        {
            this.IsPointCodeAnnotationsFlyoutOpen = false;
        }

        /// <summary>
        /// Each branch replaces the edited selection with the instance kept in orginalCodeInstance,
        /// discarding the flyout's changes, and then closes the flyout through its backing field.
        /// </summary>
        private void CancelCodeAttributes(object obj)
        {
            if (this.IsPointCodeAttributesFlyoutOpen)
            {
                this.SelectedPointCodeInstance = this.orginalCodeInstance;
                this.isPointCodeAttributesFlyoutOpen = false;
            }
            else if (this.IsLineCodeAttributesFlyoutOpen)
            {
                this.SelectedLineCodeInstance = this.orginalCodeInstance;
                this.isLineCodeAttributesFlyoutOpen = false;
            }
            else if (this.IsAreaCodeAttributesFlyoutOpen)
            {
                this.SelectedAreaCodeInstance = this.orginalCodeInstance;
                this.isAreaCodeAttributesFlyoutOpen = false;
            }
            else if (this.IsAlignmentCodeAttributesFlyoutOpen)
            {
                this.SelectedAlignmentCodeInstance = this.orginalCodeInstance;
                this.isAlignmentCodeAttributesFlyoutOpen = false;
            }

            this.orginalCodeInstance = null;
            // Caliburn's Refresh raises change notification for every property, so bindings
            // re-read the restored selections and the open flags that were set through their
            // fields.
            this.Refresh();
        }

        /// <summary>
        /// The command parameter selects the flyout kind. A flyout may open only when a code of
        /// that kind is selected and it has at least one attribute; a null or unrecognized
        /// parameter gives false, because the string literal's Equals is the one called. For
        /// example, "lineAttrs" with a selected line code that has zero attributes returns false.
        /// </summary>
        private bool CanOpenCodeAttributesFlyout(object arg)
        {
            if ("pointAttrs".Equals(arg))
            {
                return this.SelectedPointCodeInstance != null && this.SelectedPointCodeInstance.Attributes.Count > 0;
            }
            else if ("lineAttrs".Equals(arg))
            {
                return this.SelectedLineCodeInstance != null && this.SelectedLineCodeInstance.Attributes.Count > 0;
            }
            else if ("areaAttrs".Equals(arg))
            {
                return this.SelectedAreaCodeInstance != null && this.SelectedAreaCodeInstance.Attributes.Count > 0;
            }
            else if ("alignmentAttrs".Equals(arg))
            {
                return this.SelectedAlignmentCodeInstance != null && this.SelectedAlignmentCodeInstance.Attributes.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Joins the non-blank point annotations 1 to 4 in order, each wrapped in brackets with no
        /// separator. For example, annotation 1 "Elev" and annotation 3 "Desc" with 2 and 4 blank
        /// give "[Elev][Desc]". Whitespace-only values are skipped, and if all four are skipped,
        /// the literal "ShortCode" is returned.
        /// </summary>
        private string GetCondensedAnnotations()
        {
            var settings = this.cadSettings.Value;

            var builder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(settings.PointCodeAnnotation1))
            {
                builder.Append('[');
                builder.Append(settings.PointCodeAnnotation1);
                builder.Append(']');
            }

            if (!string.IsNullOrWhiteSpace(settings.PointCodeAnnotation2))
            {
                builder.Append('[');
                builder.Append(settings.PointCodeAnnotation2);
                builder.Append(']');
            }

            if (!string.IsNullOrWhiteSpace(settings.PointCodeAnnotation3))
            {
                builder.Append('[');
                builder.Append(settings.PointCodeAnnotation3);
                builder.Append(']');
            }

            if (!string.IsNullOrWhiteSpace(settings.PointCodeAnnotation4))
            {
                builder.Append('[');
                builder.Append(settings.PointCodeAnnotation4);
                builder.Append(']');
            }

            if (builder.Length == 0)
            {
                return @"ShortCode";
            }

            return builder.ToString();
        }

        /// <summary>
        /// Load the available codes.
        /// </summary>
        private void LoadCodes()
        {
            // Without a project document context, lookupTable stays null, so each list below
            // receives null instead of a sequence. The view model context is still built when the
            // perspective is not a ProjectPerspective, but in that case the lookup table remains
            // null.
            IDocumentContext context;
            CodeLookupTable lookupTable = null;
            DomainItemViewModelContext domainItemViewModelContext = null;
            if (this.contextManager.Value.TryGetProjectDocumentContext(out context))
            {
                var projectPerspective = context.Perspective as ProjectPerspective;
                if (projectPerspective != null)
                {
                    lookupTable = projectPerspective.CodeLookupTable;
                }

                domainItemViewModelContext = context.ToViewModelContext();
            }

            // canSaveSettings is held false while the three lists are refilled, and it is set back
            // to true before the selections are restored.
            this.canSaveSettings = false;
            // Each query keeps one CodeKind, wraps every code in a CodeInfoViewModel and sorts by
            // name with the natural comparer, so "P2" comes before "P10". LINQ defers the work
            // until the sequence is enumerated. No alignment list is filled here; the alignment
            // accept branch summarizes against LineCodes.
            LoadCodes(this.PointCodes, lookupTable?.Codes
                                            .Where(code => code.Code.CodeKind == CodeKind.Point)
                                            .Select(code => new CodeInfoViewModel(domainItemViewModelContext, code))
                                            .OrderBy(codeInfoViewModel => codeInfoViewModel.Name, NaturalStringComparer.DefaultInstance));
            LoadCodes(this.LineCodes, lookupTable?.Codes
                                           .Where(code => code.Code.CodeKind == CodeKind.Line)
                                           .Select(code => new CodeInfoViewModel(domainItemViewModelContext, code))
                                           .OrderBy(codeInfoViewModel => codeInfoViewModel.Name, NaturalStringComparer.DefaultInstance));
            LoadCodes(this.AreaCodes, lookupTable?.Codes
                                           .Where(code => code.Code.CodeKind == CodeKind.Area)
                                           .Select(code => new CodeInfoViewModel(domainItemViewModelContext, code))
                                           .OrderBy(codeInfoViewModel => codeInfoViewModel.Name, NaturalStringComparer.DefaultInstance));
            this.canSaveSettings = true;
            // The selections are set only after the lists hold their new items, so a selected code
            // can come from the refreshed lists.
            this.SetSelectedCodes();
        }

        #endregion Methods
    }
}
