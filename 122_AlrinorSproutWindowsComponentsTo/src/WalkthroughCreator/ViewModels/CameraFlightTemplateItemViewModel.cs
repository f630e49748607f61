using System;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// Wraps one saved template for the template list and handles its removal.
    /// </summary>
    public sealed class CameraFlightTemplateItemViewModel
    {
        private readonly IDocumentContext documentContext;

        private readonly CameraFlightTemplate cameraFlightTemplate;

        public CameraFlightTemplateItemViewModel(IDocumentContext documentContext, CameraFlightTemplate cameraFlightTemplate)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            this.documentContext = documentContext;
            this.cameraFlightTemplate = cameraFlightTemplate ?? throw new ArgumentNullException("cameraFlightTemplate");
        }

        /// <summary>
        /// Gets the camera flight template.
        /// </summary>
        /// <value>The camera flight template.</value>
        public CameraFlightTemplate CameraFlightTemplate
        {
            get { return cameraFlightTemplate; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can remove selected camera flight template.
        /// </summary>
        /// <value><c>true</c> if this instance can remove selected camera flight template; otherwise, <c>false</c>.</value>
        public bool CanRemoveSelectedCameraFlightTemplate
        {
            get
            {
                // Transient templates are not stored yet, so there is nothing to delete.
                if (CameraFlightTemplate != null)
                    return !CameraFlightTemplate.IsTransientNoThrow();

                return false;
            }
        }

        /// <summary>
        /// Gets name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return CameraFlightTemplate.Name; }
        }

        /// <summary>
        /// Removes the selected camera flight template.
        /// </summary>
        public void RemoveSelectedCameraFlightTemplate()
        {
            if (CameraFlightTemplate == null)
                return;
            if (CameraFlightTemplate.IsTransientNoThrow())
                return;
            // Goes through the catalog history so the delete can be undone.
            documentContext.Catalog.History.Do(Operation.Factory.NewDeleteOperation(CameraFlightTemplate));
        }
    }
}
