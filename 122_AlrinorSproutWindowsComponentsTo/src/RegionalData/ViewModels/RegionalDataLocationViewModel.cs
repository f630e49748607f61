/*
 * Wraps a localization data bundle for display, copying the bundle's name into the inherited Name
 * property and keeping the bundle itself fixed after construction.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
    using ComponentModel.ViewModels;
    using Service.Localization.Contracts.Models;
    using System;

    internal sealed class RegionalDataLocationViewModel : BaseViewModel
    {
        private DataBundle m_Bundle;

        public RegionalDataLocationViewModel(DataBundle bundle)
        {
            // Checked before bundle.Name is read, so a null bundle fails with
            // ArgumentNullException.
            if (bundle == null)
                throw new ArgumentNullException(nameof(bundle));

            Name = bundle.Name;

            Bundle = bundle;
        }

        public DataBundle Bundle
        {
            get => m_Bundle;
            // Private setter, so only the constructor assigns the bundle.
            private set => m_Bundle = value;
        }
    }
}
