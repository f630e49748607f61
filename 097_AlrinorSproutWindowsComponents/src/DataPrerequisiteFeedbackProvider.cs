/*
 * Checks the prerequisites a container reports for a data context and tells the user about the
 * unfulfilled ones through task dialogs, one dialog per severity level. The single static method
 * groups the outstanding prerequisites by level, then works through the levels in a fixed order:
 * errors block the check, warnings ask the user whether to go on, and info messages are shown
 * without affecting the result.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Extensions;

    using TaskDialog = Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog;
    using TaskDialogResult = Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialogResult;

    /// <summary>
    /// Handles feedback to the user about invalid <see cref="IDataPrerequisite"/> instances.
    /// </summary>
    public abstract class DataPrerequisiteFeedbackProvider
    {
        /// <summary>
        /// Checks a <see cref="IDataPrerequisiteContainer"/> for valid data prerequisites.
        /// </summary>
        /// <param name="dataContext">The current <see cref="DataContext"/>.</param>
        /// <param name="dataPrerequisiteContainer">The object to retrieve <see cref="IDataPrerequisite"/> instances from.</param>
        /// <returns><b>True</b> when all <see cref="IDataPrerequisite"/> are valid, otherwise <b>False</b>.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="dataContext"/> is <b>Null</b>.
        /// -or-
        /// <paramref name="dataPrerequisiteContainer"/> is <b>Null</b>.
        /// </exception>
        public static bool HasValidDataPrerequisites(DataContext dataContext, IDataPrerequisiteContainer dataPrerequisiteContainer)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException(nameof(dataContext));
            }

            if (dataPrerequisiteContainer == null)
            {
                throw new ArgumentNullException(nameof(dataPrerequisiteContainer));
            }

            IList<DataPrerequisite> dataPrerequisites = dataPrerequisiteContainer.GetDataPrerequisites(dataContext);

            // A null or empty list means there is nothing to check, so the call passes without
            // showing any dialog.
            if (dataPrerequisites == null || dataPrerequisites.Count <= 0)
            {
                return true;
            }

            // This query is deferred, so IsFulfilled runs once per prerequisite while the loop
            // below enumerates it, not on this line.
            IEnumerable<DataPrerequisite> outstandingDataPrerequisites = dataPrerequisites
                .Where(dp => dp.IsFulfilled(dataContext) == false);

            Dictionary<DataPrerequisiteLevel, List<DataPrerequisite>> groupedDataPrerequisites =
                new Dictionary<DataPrerequisiteLevel, List<DataPrerequisite>>();

            foreach (DataPrerequisite dataPrerequisite in outstandingDataPrerequisites)
            {
                // A level's list is created on first use, so only levels with an outstanding
                // prerequisite become keys; levels other than Error, Warning and Info are grouped
                // but never shown.
                groupedDataPrerequisites.GetOrAdd(dataPrerequisite.Level, (a) => new List<DataPrerequisite>())
                    .Add(dataPrerequisite);
            }

            List<DataPrerequisite> errors;
            groupedDataPrerequisites.TryGetValue(DataPrerequisiteLevel.Error, out errors);
            // Errors win outright: with one error and two warnings outstanding, only the error
            // dialog is shown and the warnings and info messages are never reached.
            if (errors != null && errors.Count > 0)
            {
                TaskDialog.ShowError(string.Join(Environment.NewLine, errors.Select(dp => dp.Description)));

                return false;
            }

            List<DataPrerequisite> warnings;
            groupedDataPrerequisites.TryGetValue(DataPrerequisiteLevel.Warning, out warnings);
            if (warnings != null && warnings.Count > 0)
            {
                // Any answer other than Ok fails the check before the info dialog can be shown.
                if (TaskDialog.ShowWarning(string.Join(
                    Environment.NewLine,
                    warnings.Select(dp => dp.Description))) != TaskDialogResult.Ok)
                {
                    return false;
                }
            }

            List<DataPrerequisite> messages;
            groupedDataPrerequisites.TryGetValue(DataPrerequisiteLevel.Info, out messages);
            // Info messages are only displayed and never change the result, so reaching this point
            // always returns true.
            if (messages != null && messages.Count > 0)
            {
                TaskDialog.ShowInfo(string.Join(Environment.NewLine, messages.Select(dp => dp.Description)));
            }

            return true;
        }
    }
}
