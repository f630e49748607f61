using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public interface IChartTemplate
    {
        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupName { get; set; }

        /// <summary>
        /// Undefined is the first member, so a template with no kind set reads as Undefined.
        /// </summary>
        Alrinor.Sprout.Windows.Components.Gnss.Tools.ChartTemplateKind Kind { get; set; }
    }
}
