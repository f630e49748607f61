/*
 * Holds an abstract Screen base for backstage tools and a conductor over five tool screens, one
 * active at a time. Activation opens the first tool only if none is active yet.
 */
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss;
using IWindowManager = Caliburn.Micro.IWindowManager;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    public abstract class ToolsItem : Screen
    {
        protected ToolsItem()
        {
        }
    }

    public class ToolsMenuViewModel : Conductor<ToolsItem>.Collection.OneActive
    {
        public ToolsMenuViewModel()
        {
            // The code manager tool is a shared Instance, while the other four are created new for
            // each menu.
            Items.Add(CodeManagerToolViewModel.Instance);
            Items.Add(new ReflectorsToolViewModel());
            Items.Add(new GNSSAntennasToolViewModel());
            Items.Add(new CoordinateSystemManagerToolViewModel());
            Items.Add(new ImagesToolViewModel());
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Keeps the tool chosen earlier when the menu is activated again.
            if (ActiveItem == null)
                ActivateItem(Items.First());
        }
    }
}
