/*
 * Builds the shell's preference pages as two PreferencesGroupGeneric groups and fills each group
 * with setter items in the constructor. The file-environment group, holding one folder setter, is
 * added to Items first, and the load-project group, holding four setters, follows. The order of
 * the Add calls sets the order of groups and of items within each group.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Utility.Events;
using System;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// Represents the view model to host the shell's preferences.
    /// </summary>
    public class PreferencesViewModel : Conductor<PreferencesGroupBase>.Collection.OneActive
    {    
        /// <summary>
        /// Initializes a new instance of the <see cref="PreferencesViewModel"/> class.
        /// </summary>
        public PreferencesViewModel()
        {
            // All locals are declared up front so the single gb variable can be reused, first for
            // the file-environment group and then for the load-project group.
            PreferencesGroupGeneric gb = null;
            PreferencesFileSetter fs = null;
            PreferencesProjectLoadLocationSetter lls = null;
            PreferencesTemplateDefaultSetter tds = null;
            PreferencesItemsCentricDrownParameters idp = null;
            PreferencesFileFilterDefaultSetter fds = null;

            // Perference (File Environment)
            gb = new PreferencesGroupGeneric(Constants.DefaultPreferenceGroupFileEnvironment);
            // The default comes from a runtime constant, and the second argument is the caption
            // text.
            fs = new PreferencesFileSetter(UtilityRuntimeConstants.DefaultScriptFolder, "Preset bat folder");

            // The setter is placed in the group before the group itself is added to the conductor.
            gb.Items.Add(fs);
            Items.Add(gb);

            // Perference (Load Project)
            gb = new PreferencesGroupGeneric(Constants.DefaultPreferenceGroupLoadProject);
            // The caption and name strings are literals, so the compiler does not check a rename
            // of the name these setters receive.
            lls = new PreferencesProjectLoadLocationSetter("When the project opened:", "ShowUserProjectFolder");
            tds = new PreferencesTemplateDefaultSetter("When new project created:", "SelectedReportTemplate");
            idp = new PreferencesItemsCentricDrownParameters("Load items drawing parameters:", "ItemsCentricDrownParameters");
            fds = new PreferencesFileFilterDefaultSetter("Default load point filter:", "DefaultLoadPointFilter");

            gb.Items.Add(lls);
            gb.Items.Add(tds);
            gb.Items.Add(idp);
            gb.Items.Add(fds);

            // Added after the file-environment group, so it comes second in Items.
            Items.Add(gb);
        }
    }
}
