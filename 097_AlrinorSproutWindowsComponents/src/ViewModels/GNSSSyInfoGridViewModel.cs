/*
 * A single grid row that pairs one satellite info object with a short type tag; the flyout passes
 * "M" for master entries and "R" for rover entries. The info object is fixed at construction,
 * while the tag can be changed.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    public class GNSSSyInfoGridViewModel
    {
        private readonly IGNSSSvInfo _gnssSvInfo;

        private string _type;

        public GNSSSyInfoGridViewModel(IGNSSSvInfo gnssSvInfo,string  type)
        {
            _gnssSvInfo = gnssSvInfo;
            _type = type;
        }

        public IGNSSSvInfo GNSSSvInfo
        {
            get { return _gnssSvInfo; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }


    }
}
