using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Misc;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Logger = NLog.Logger;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

    public partial class GroundControlPointsWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in, the image group whose ground control points are marked and the information area that shows the statistics.
        /// </summary>
        public GroundControlPointsWizardContext(IDocumentContext documentContext, ImageGroupViewModel imageGroupViewModel, WizardInformationAreaViewModel wizardInformationAreaViewModel)
            : base(documentContext.Perspective)
        {
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.domainItemViewModelContext = new Lazy<DomainItemViewModelContext>(() => DomainItemViewModelContextProvider.Instance.GetViewModelContext(documentContext));
            this.ImageGroupViewModel = imageGroupViewModel;
            this.wizardInformationAreaViewModel = wizardInformationAreaViewModel;

            // Projects the points into the images that don't show them yet (TryProjectPoint), as 032's image observation
            // coordinator makes its forward intersection; Finish disposes it.
            var imagingSettings = documentContext.ImagingSettings;
            this.ForwardIntersection = new ForwardIntersection(new Lazy<ITransformationSetProvider>(() => documentContext.Perspective.TransformationSetProvider), (imagingSettings.Current ?? imagingSettings.Default).MaxAccuracy3D);
        }
    }
}
