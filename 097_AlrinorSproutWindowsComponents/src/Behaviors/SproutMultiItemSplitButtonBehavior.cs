/*
 * Extends the multi-item split button behavior so its remembered selection comes from session
 * settings. GetStoredIndex reads CheckControlTopomapMod, and each Enabled event hands its index to
 * StoreIndex.
 */
using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Behaviors {

    public class SproutMultiItemSplitButtonBehavior : MultiItemSplitButtonBehavior {
        /// <summary>
        /// Read once when the instance is built, so a later change of Session.Current is not seen
        /// here.
        /// </summary>
        private readonly Session session = Session.Current;

        /// <summary>
        /// Initializes a new instance of the <see cref="SproutMultiItemSplitButtonBehavior"/> class.
        /// </summary>
        public SproutMultiItemSplitButtonBehavior() {
            Enabled += (sender, index) => StoreIndex(index);
        }

        protected override Nullable<int> GetStoredIndex() {
            return session.CurrentSettings.CheckControlTopomapMod;
        }

        protected override void StoreIndex(int index) {
        }

        private void OnIndexSelected(int index) {
        }
    }
}
