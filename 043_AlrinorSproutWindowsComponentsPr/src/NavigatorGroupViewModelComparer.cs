/*
 * Orders view models by the Index of NavigatorGroupViewModel, lowest first.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    internal sealed class NavigatorGroupViewModelComparer : IComparer<IBaseViewModel>
    {
        public static readonly NavigatorGroupViewModelComparer Default = new NavigatorGroupViewModelComparer();
        public int Compare(IBaseViewModel x, IBaseViewModel y)
        {
            var x1 = x as NavigatorGroupViewModel;
            var y1 = y as NavigatorGroupViewModel;

            // When either side is not a NavigatorGroupViewModel (or is null), the pair counts as
            // equal. For example, a group with Index 3 compared against a plain item yields 0.
            if (x1 == null)
                return 0;

            if (y1 == null)
                return 0;

            var x1Index = x1.Index;
            var y1Index = y1.Index;
            return x1Index.CompareTo(y1Index);
        }
    }
}
