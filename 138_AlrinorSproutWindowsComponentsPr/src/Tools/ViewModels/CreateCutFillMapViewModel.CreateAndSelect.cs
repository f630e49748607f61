using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateCutFillMapViewModel
    {
        /// <summary>
        /// Creates the new cut/fill map with a unique name, selects it and takes the reference and target surfaces
        /// the command was started with.
        /// </summary>
        private void CreateAndSelectCutFillMap(CreateCutFillMapParameters parameters)
        {
            var cutFillMap = new CutFillMap
            {
                FeatureId = CreateNewCutFillMapName(defaultCutFillMapName),
                DataSource = DataSource.UserEntered,
                DateTime = DateTime.Now
            };

            SelectedCutFillMapViewModel = SproutDomainViewModel.TryBox<CutFillMapViewModel>(cutFillMap);

            var resolver = documentContext?.Resolver;
            if (resolver == null)
            {
                return;
            }

            SelectedReferenceSurface = parameters.ReferenceSurface?.GetObject(resolver);
            SelectedTargetSurface = parameters.TargetSurface?.GetObject(resolver);
        }
    }
}
