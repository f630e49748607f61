using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.ComponentModel.Composition;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
     /// <summary>
     /// Flyout listing satellite details of one baseline, master entries first, then rover entries.
     /// </summary>
     public sealed class GNSSSyInfoFlyoutViewModel:Screen,IFlyoutViewModel
    {
        private readonly IGNSSBaseline _gnssBaseline;

        private readonly List<GNSSSyInfoGridViewModel> _items;

        public GNSSSyInfoFlyoutViewModel(IGNSSBaseline gnssBaseline)
        {
            _gnssBaseline = gnssBaseline;
            _items = new List<GNSSSyInfoGridViewModel>();
        }

        public IGNSSBaseline GNSSBaseline
        {
            get { return _gnssBaseline; }
        }

        public List<GNSSSyInfoGridViewModel> Items
        {
            get { return _items; }
        }

        public void OnCancel()
        { }

        public void OnOk()
        { }

        protected override void OnActivate()
        {
            InitializeItems();
        }

        protected override void OnDeactivate(bool close)
        {
            
        }


        /// <summary>
        /// Items are appended on every activation and never cleared, so the same flyout activated
        /// twice lists each entry twice.
        /// </summary>
        private void InitializeItems()
        {
            // The outer check requires rover vector information even for the master entries, so a
            // baseline without it yields an empty list.
#if OTHER_DOMAIN_VERSION
            if (GNSSBaseline != null && GNSSBaseline.GNSSVectorInformation !=null)
            {
                if (GNSSBaseline.MasterVectorInformation != null &&  GNSSBaseline.MasterVectorInformation.SettingsList!=null)
                {
                    foreach (IGNSSSvInfo svInfo in GNSSBaseline.MasterVectorInformation.SettingsList)
                    {
                        // "M" marks a master entry; the grid shows it as the row's Type.
                        _items.Add(new GNSSSyInfoGridViewModel(svInfo,"M"));
                    }
                }
               
                if (GNSSBaseline.GNSSVectorInformation != null && GNSSBaseline.GNSSVectorInformation.SettingsList!= null)
                {
                    foreach (IGNSSSvInfo svInfo in GNSSBaseline.GNSSVectorInformation.SettingsList)
                    {
                        // "R" marks a rover entry.
                        _items.Add(new GNSSSyInfoGridViewModel(svInfo, "R"));
                    }
                }
              
            }
#endif

        }

    }
}
