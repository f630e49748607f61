/*
 * Base view model with a settable name, tooltip and image key, plus a read-only filter name, sort
 * key and date.
 */
using System;
using System.ComponentModel;

namespace Alrinor.Sprout.ComponentModel.ViewModels;

public interface IBaseViewModel : INotifyPropertyChanged
{
    string FilterName { get; }

    string ImageKey { get; set; }

    string Name { get; set; }

    IComparable Sorting { get; }

    DateTime DateTime { get; }

    string ToolTip { get; set; }
}
