/*
 * Keeps wizard information in two parallel forms: one text with a "key: value" line per entry, and
 * a bindable list of key/string pairs. SetInformation rebuilds both from a dictionary, Clear
 * empties both, and HasInformations looks only at the list. Each update raises property-change
 * notifications through PropertyChangedBase so bound views refresh.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.UserControls.Properties;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Ein ViewModel eines Wizards, das anhand eines gefilterten Informationstextes gerendert wird.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1041", Justification = ComponentModelConsts.LawSilenceSlaw)]
    [SuppressMessage("Microsoft.Naming", "CA1720", Justification = ComponentModelConsts.LawSilenceSlaw)]
    [SuppressMessage("Microsoft.Performance", "CA1811", Justification = ComponentModelConsts.LawSilenceSlaw)]
    [SuppressMessage("Microsoft.Usage", "CA2214", Justification = ComponentModelConsts.LawSilenceSlaw)]
    public class WizardInformationAreaViewModel : WizardInformationAreaViewModelBase
    {
        /// <summary>
        /// Readonly, so the same collection instance is only ever cleared and refilled, never
        /// replaced.
        /// </summary>
        private readonly BindableCollection<KeyValuePair<string, string>> informations;
        private string information;

        /// <summary>
        /// Erzeugt ein neues ViewModel des Typs
        /// <seealso cref="Alrinor.Sprout.Windows.UserControls.Wizard.WizardInformationAreaViewModel"/>.
        /// </summary>
        public WizardInformationAreaViewModel()
        {
            informations = new BindableCollection<KeyValuePair<string, string>>();
            information = string.Empty;

            // Goes through the property, not the field, so an "Information" change notification is
            // raised even during construction.
            Information = string.Empty;
        }

        /// <summary>
        /// Erzeugt ein neues ViewModel des Typs
        /// <seealso cref="Alrinor.Sprout.Windows.UserControls.Wizard.WizardInformationAreaViewModel"/>.
        /// </summary>
        /// <param name="information">Initialinformationstext.</param>
        public WizardInformationAreaViewModel(string information)
        {
            informations = new BindableCollection<KeyValuePair<string, string>>();
            this.information = string.Empty;

            // A null argument is stored as is, so Information can be null here, unlike after the
            // parameterless constructor.
            Information = information;
        }

        /// <summary>
        /// <inheritDoc />
        /// </summary>
        public bool HasInformations
        {
            // Depends only on the list, so text passed to the constructor still leaves this false.
            get { return informations.Count > 0; }
        }

        /// <summary>
        /// Informationstext.
        /// </summary>
        public string Information
        {
            get
            {
                return information;
            }

            set
            {
                information = value;
                NotifyOfPropertyChange("Information");
            }
        }

        /// <summary>
        /// Information als Elemtenenliste.
        /// </summary>
        public BindableCollection<KeyValuePair<string, string>> Informations
        {
            get
            {
                return informations;
            }
        }

        /// <summary>
        /// <inheritDoc />
        /// </summary>
        public void Clear()
        {
            // Sets the field directly, so the notifications below are raised explicitly.
            information = string.Empty;
            informations.Clear();

            NotifyOfPropertyChange("Information");
            NotifyOfPropertyChange("Informations");
            NotifyOfPropertyChange("Information");
        }

        /// <summary>
        /// <inheritDoc />
        /// </summary>
        /// <param name="newInformation"><inheritDoc /></param>
        public void SetInformation(Dictionary<string, object> newInformation)
        {
            // All list changes go through the appender, which is disposed at the end of the using
            // block, before the final notifications.
            using (BindableCollectionAppender<KeyValuePair<string, string>> appender = new BindableCollectionAppender<KeyValuePair<string, string>>(informations))
            {
                appender.Clear();

                // Starts from an empty text, so each call replaces what was there before and
                // Information matches the entries in Informations.
                var completeInformationText = new StringBuilder();
                // Entries follow the dictionary's enumeration order; a null dictionary throws
                // here, after the list has already been cleared.
                foreach (KeyValuePair<string, object> valuePair in newInformation)
                {
                    // A null value formats as empty text but appears in the list as
                    // Resources.Undefined_Value, so {"Size": null} gives the line "Size: " plus a
                    // newline, and the list pair ("Size", Undefined_Value).
                    completeInformationText.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", valuePair.Key, valuePair.Value));
                    appender.Add(
                        new KeyValuePair<string, string>(valuePair.Key,
                            valuePair.Value != null ? valuePair.Value.ToString() : Resources.Undefined_Value));
                }

                // The property setter raises "Information" here, and it is raised again below.
                Information = completeInformationText.ToString();
            }

            NotifyOfPropertyChange("Informations");
            NotifyOfPropertyChange("Information");
        }
    }
}
