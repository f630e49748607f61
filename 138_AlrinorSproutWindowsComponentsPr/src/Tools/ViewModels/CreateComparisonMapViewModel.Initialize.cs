using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateComparisonMapViewModel
    {
        /// <summary>
        /// Starts the tool with the command's references and targets: creates the new comparison map and selects it.
        /// </summary>
        /// <param name="o">The <see cref="CreateComparisonMapParameters"/> of the command; anything else is ignored.</param>
        public override void Initialize(object o)
        {
            if (o is CreateComparisonMapParameters parameters)
            {
                CreateAndSelectComparisonMap(parameters);
            }
        }
    }
}
