using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// A class for the crossSectionTemplate window view model.
    /// </summary>
    public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
    {
        #region Initialization

        /// <summary>
        /// Initializes the corresponding control...
        /// </summary>
        private void UpdateControlHost()
        {
            if (ControlHost != null)
            {
                // Unhook the handler before disposing so the old host can no longer raise resize
                // events into this view model or keep it referenced.
                ControlHost.EventSource.SizeChanged -= OnSizeChanged;
                ControlHost.Dispose();
            }

            // The handler gets a getter rather than the host, because ControlHost is assigned only
            // after this handler is built.
            GraphicalViewModeManager viewModeManager =
                new GraphicalViewModeManager(
                    new CrossSectionTemplateViewModeHandler(this, () => ControlHost));

#if OTHER_DOMAIN_VERSION
            ControlHost =
                InfrastructureManagerContext.GraphicsControlFactory.Create(
                    InfrastructureManagerContext.ProjectDocumentContext,
                    () => new IEntity[] { crossSectionTemplate.Entity() },
                    viewModeManager,
                    s =>
                        new CrossSectionTemplateStyledShapeFactory(
                            s.Context,
                            () => new XnaDrawTransformation(),
                            () => SelectedMaterial));
#endif

            // Keeps X and Y in their given order for the cross-section preview.
            ControlHost.ShapeManager.Context.SwapXY = false;

            NotifyOfPropertyChange(nameof(Properties.Resources.CrossSectionTemplate));

            if (ControlHost != null)
            {
                ControlHost.EventSource.SizeChanged += OnSizeChanged;

                // The camera is fitted once here, after the resize handler is attached, so the
                // first view does not wait for a size change.
                SetDefaultCamera();
            }
        }
        #endregion
        
        #region Implementation of ComponentViewModel

        #region Other Methods

        private bool IsSelected(NodeViewModel<CrossSectionTemplateGridViewModel> n)
        {
            // Compares by identity, not by value, so an equal but different template instance does
            // not count as selected.
            return Utility.Comparer.IdentityComparer.Instance.Equals(n.Value.CrossSectionTemplate, crossSectionTemplate);
        }


        private bool IsObjectProviderSelected(NodeViewModel<CrossSectionTemplateGridViewModel> n)
        {
            return Utility.Comparer.IdentityComparer.Instance.Equals(n.Value.CrossSectionTemplate, crossSectionTemplate);
        }
        #endregion

        #endregion

        #region Class CrossSectionTemplateViewModeHandler

        private sealed partial class CrossSectionTemplateViewModeHandler : InfrastructureViewModeHandler
        {
            /// <summary>
            /// The crossSectionTemplate window view model.
            /// </summary>
            private readonly CrossSectionTemplateWindowViewModel crossSectionTemplateWindowViewModel;

            /// <summary>
            /// Gets a value indicating whether <see cref="NeedsPickPreview"/> is true.
            /// </summary>
            public override bool NeedsPickPreview
            {
                get
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
