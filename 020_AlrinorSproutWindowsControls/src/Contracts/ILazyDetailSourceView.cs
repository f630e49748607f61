/*
 * Declares a single argument-less callback, OnLazyDetailLoaded, for a view to implement.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Controls.Enums;
namespace Alrinor.Sprout.Windows.Controls.Contracts
{
    public interface ILazyDetailSourceView
    {
        void OnLazyDetailLoaded();
    }
}
