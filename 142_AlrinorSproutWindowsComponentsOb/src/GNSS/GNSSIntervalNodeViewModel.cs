/*
 * Wraps a GNSSIntervalViewModel in an object-inspector node and also hands that same value to
 * timeline code through ITimelineItemContainer<IIntervalViewModel>.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    /// <summary>
    /// Implements a node containing a GNSSIntervalViewModel value.
    /// </summary>
    public sealed class GNSSIntervalNodeViewModel : GNSSNodeViewModel<GNSSIntervalViewModel>, ITimelineItemContainer<IIntervalViewModel>
    {
        #region Constructors

        /// <summary>
        /// Passes the id, the wrapped value and any data template keys straight to the base node;
        /// this class keeps no state of its own.
        /// </summary>
        public GNSSIntervalNodeViewModel
            (
                [NotNull] string id,
                [NotNull] GNSSIntervalViewModel valueViewModel,
                params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }

        #endregion

        #region IIntervalViewModel

        /// <summary>
        /// Explicit implementation, so the interval appears as IIntervalViewModel only when the
        /// node is used as a timeline container; it returns the same object as the base Value.
        /// </summary>
        IIntervalViewModel ITimelineItemContainer<IIntervalViewModel>.Value => Value;

        #endregion
    }
}
