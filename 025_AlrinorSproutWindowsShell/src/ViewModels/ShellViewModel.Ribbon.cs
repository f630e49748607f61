using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// The shell's ribbon: the tabs the component parts export ([SproutExport(typeof(RibbonTabViewModel))] with [Name] and
    /// [RibbonTabPosition]), each gathering its exported groups by tab name in <see cref="RibbonTabViewModel.Initialize"/>.
    /// OnInitialize and every licence change call <see cref="RefreshRibbonTabs"/>.
    /// </summary>
    public sealed partial class ShellViewModel
    {
        [ImportMany(typeof(RibbonTabViewModel))]
        IEnumerable<Lazy<RibbonTabViewModel, IDictionary<String, Object>>> exportedTabs;

        /// <summary>
        /// Adds, in tab position order, each exported tab whose licence is available and that is not shown yet; a tab is
        /// named and initialised once, when it is first added.
        /// </summary>
        internal void RefreshRibbonTabs()
        {
            var index = 0;
            foreach (var export in this.exportedTabs.OrderBy(e => (Int32)e.Metadata["TabPosition"]))
            {
                var tab = export.Value;
                if (this.Tabs.Contains(tab))
                {
                    index++;
                    continue;
                }

                if (!tab.IsLicenseAvailable())
                {
                    continue;
                }

                tab.Name = (String)export.Metadata["Name"];
                tab.Initialize();
                this.Tabs.Insert(index++, tab);
            }
        }

        /// <summary>Whether the session knows any project (the lazy value behind HasProjects).</summary>
        Boolean HasProjectsCallback()
        {
            return this.session.ProjectManager.HasProjects;
        }
    }
}
