using Alrinor.Sprout.Dom.Windows.Features;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// The members the activity tool calls that this view model lacked: the tool hands in the site the obstruction is made for.
    /// </summary>
    internal sealed partial class GNSSManagerCreateObstructionViewModel
    {
        /// <summary>
        /// Takes the site the obstruction is created for; any other parameter leaves the current site.
        /// </summary>
        public override void Initialize(object o)
        {
            if (o is SiteViewModel site)
            {
                this.SiteViewModel = site;
            }
        }

        /// <summary>
        /// The tool runs only for a site.
        /// </summary>
        protected override bool CanRunCommand(object obj) => obj is SiteViewModel;
    }
}
