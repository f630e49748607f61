/*
 * A ribbon group view model exported as a RibbonGroupViewModel and attached to the Home tab at
 * group position 1. It names that tab through RibbonTabHomeViewModel.Identifier. It implements
 * Caliburn.Micro's IHandle for project activation and deactivation messages. It exposes a
 * CanCreateReport flag whose getter returns true, and a Reports list of menu items that only this
 * class can assign.
 */
using Caliburn.Micro;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Converter;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    /// <summary>
    /// Using the constant instead of a literal keeps this group tied to the Home tab if that
    /// identifier changes.
    /// </summary>
    [RibbonGroupPosition(TabName = RibbonTabHomeViewModel.Identifier, GroupPosition =1)]
    [SproutExport(typeof(RibbonGroupViewModel))]
    public class RibbonTabHomeGroupDataViewModel : RibbonGroupViewModel,
        IHandle<ProjectActivatedEventArgs>,
        IHandle<ProjectDeactivatedEventArgs>
    {
        [ImportingConstructor]
        public RibbonTabHomeGroupDataViewModel(IEventAggregator eventAggregator)
         
        {

        }

        public bool CanCreateReport
        {
            get { return true; }
            set 
            { 
                
            }

        }

        public IList<Alrinor.Sprout.Windows.Controls.Telerik.MenuItem> Reports { get; private set; }

        public void Handle(ProjectDeactivatedEventArgs message)
        {

        }

        public void Handle(ProjectActivatedEventArgs message)
        {

        }
       
    }
}
