/*
 * Adds a licensed ribbon tab of a given type to the shell, or refreshes the license of one already
 * there. AddTabAsync first awaits the license checks for the required features and reduces them to
 * one flag. Then, under a lock on Tabs, it reuses the existing tab of type T or creates one,
 * builds its groups once and inserts it by Index.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Backstage.Infrastructure.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Infrastructure;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using RibbonTab = Alrinor.Sprout.Windows.ViewModels.RibbonTabViewModel;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System.Globalization;

    /// <summary>
    /// View model representing the user interface (UI) shell of the application.
    /// </summary>
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification, IHandle<ProjectEventArgs>, IHandle<LicenseInformationChangedEventArgs>, IWeakEventListener<SessionClosingEventArgs>, IShellViewModel, IDragDropHandler
    {
        private async Task AddTabAsync<T>(int index, Func<IEnumerable<RibbonGroupViewModel>> createGroups, FeatureDefinition[] requiredFeatures, bool areAllAvailableFeaturesNeeded) where T : RibbonTab, new()
        {
            // The checks run concurrently, and the results keep the order of requiredFeatures.
            bool[] features = await Task.WhenAll(requiredFeatures.Select(f => FeatureManager.IsLicenseAvailableAsync(f)).ToList());

            var hasLicense = false;
            // With no required features, All yields true and Any yields false, so an empty array
            // licenses the tab only when all features are needed.
            if (areAllAvailableFeaturesNeeded)
            {
                hasLicense = features.All(f => f);
            }
            else
            {
                hasLicense = features.Any(f => f);
            }

            RibbonTab tab;
            lock (this.Tabs)
            {
                var isNewTab = false;
                // SingleOrDefault throws if Tabs ever holds two tabs of type T; the lock stops two
                // concurrent calls from both adding one.
                tab = this.Tabs.SingleOrDefault(t => t.GetType() == typeof(T));

                if (tab == null)
                {
                    isNewTab = true;
                    tab = new T() { Index = index };
                }

                // An existing tab only has its license flag updated here; its groups are not
                // rebuilt.
                tab.HasLicense = hasLicense;

                if (isNewTab)
                {
                    List<RibbonGroupViewModel> groups = createGroups().ToList();

                    foreach (RibbonGroupViewModel group in groups)
                    {
                        // A group counts as licensed only if both the tab and the group itself
                        // are.
                        group.HasLicense = tab.HasLicense && group.IsLicenseAvailable();
                    }

                    // Two passes put visible groups ahead of hidden ones and keep the factory's
                    // order within each set.
                    tab.Groups.AddRange(groups.Where(p => p.Visibility == VisibilityState.Visible));
                    tab.Groups.AddRange(groups.Where(p => p.Visibility != VisibilityState.Visible));
                    Logger.Info(CultureInfo.InvariantCulture, $"Group added: {tab.GetType().Name}.{tab.Index}", Array.Empty<object>());
                    this.Tabs.Insert(tab, (t1, t2) => t1.Index < t2.Index);
                }
            }
        }
    }
}
