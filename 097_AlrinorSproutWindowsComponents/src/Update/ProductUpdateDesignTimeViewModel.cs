/*
 * Subclass of ProductUpdateViewModel that adds no members and inherits everything unchanged.
 */
using System.Windows;

using Alrinor.Sprout.Diagnostics;
using Alrinor.Sprout.Windows.Components.Contracts;
namespace Alrinor.Sprout.Windows.Components.Update
{
    public class ProductUpdateDesignTimeViewModel : ProductUpdateViewModel
    {
    }
}
