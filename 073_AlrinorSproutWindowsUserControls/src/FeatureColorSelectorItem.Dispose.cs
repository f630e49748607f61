using System;

namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class FeatureColorSelectorItem : IDisposable
    {
        /// <summary>
        /// Ends the item's use in a selector: it raises no more change notices.
        /// </summary>
        public void Dispose()
        {
            IsNotifying = false;
        }
    }
}
