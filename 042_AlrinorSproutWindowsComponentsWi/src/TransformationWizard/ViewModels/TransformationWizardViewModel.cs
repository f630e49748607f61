/*
 * Runs a three-page wizard that either edits a given coordinate transformation or creates a new
 * one. The constructor wraps the transformation in a view model and builds a single context object
 * that all pages share. Information events raised by that context update the information area.
 * Finish commits the edits and records a create or modify operation, plus an optional
 * coordinate-system creation, as one history step. It can then open a report on the UI thread.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class TransformationWizardViewModel : WizardViewModelBase
    {
        /// <summary>
        /// The boxed transformation whose edits are committed in Finish; it may be null when boxing
        /// fails, and Finish then does nothing.
        /// </summary>
        readonly TransformationViewModel transformationViewModel;
        /// <summary>
        /// State shared by every page: settings, create-mode flag, catalog, perspective and report
        /// options.
        /// </summary>
        readonly TransformationWizardContext transformationWizardContext;

        public TransformationWizardViewModel(IDocumentContext documentContext,
                                             ITransformation transformation)
        {
            // Stays false for edits; it is copied into the context so Finish can choose between
            // create and modify.
            var createMode = false;

            DisplayName = Resources.TransforamtionWizard_Name;

            // am "Edit-Workflow"
            if (transformation != null)
            {
                DisplayName = Resources.TransforamtionWizard_Title_Edit;
            }
            // CreateMode
            else
            {
                DisplayName = Resources.TransforamtionWizard_Title_New;

                // A new transformation starts with an empty control-point list so the pages can
                // add pairs without null checks.
                transformation = new Sprout.Dom.CoordinateSystems.Transformations.Transformation
                    {
                       Name = GetDefaultTransformationName(documentContext),
                       ControlPointPairs = new List<IControlPointPair>()
                    };

                createMode = true;
            }

            transformationViewModel = SproutDomainViewModel.TryBox<TransformationViewModel>(transformation);

            transformationWizardContext = new TransformationWizardContext(documentContext, transformationViewModel)
                {
                    IsCreateMode = createMode
                };

            // The context reports information by raising this event, with the parameter dictionary
            // passed as the sender.
            transformationWizardContext.InfoChanged += OnInfoChanged;

            InformationArea = new WizardInformationAreaViewModel();
        }

        public override void Finish()
        {
            if (transformationViewModel == null || transformationWizardContext == null)
                return;

            // With the Helmert affine 3 method and no projection selected, the height kind is
            // forced to MSL. The cast assumes the parameter object implements IHelmert3D.
            if (transformationWizardContext.TransformationSettings.TransformationMethod == TransformationMethod.TransformationHelmertAffin3
             && transformationWizardContext.TransformationSettings.SelectedProjection == TransformationWizardContext.EmptyProjection)
                ((IHelmert3D)transformationViewModel.TransformationParam).HeightKind = HeightKind.MSL;

            // Commit writes the edited values into the boxed transformation before the operations
            // that reference it are built.
            transformationViewModel.Commit();

            var documentContextCatalog = transformationWizardContext.Catalog;

            var isNew = transformationWizardContext.IsCreateMode;

            // Create mode records the boxed entity as new; edit mode records a modification of the
            // view model.
            var operations = new List<Operation>
             {
                 isNew
                     ? Operation.Factory.NewCreateOperation((IEntity)transformationViewModel.BoxedObject)
                     : Operation.Factory.NewModifyOperation(transformationViewModel)
             };

            var transformationSet = transformationWizardContext.GetTransformationSet();

            if (transformationSet != null)
            {
                var canCreateTransformationSet = transformationWizardContext.TransformationSettings.CanCreateCoordinateSystem;

                var newCoordinateSystemName = transformationWizardContext.TransformationSettings.CoordinateSystemName;

                // A coordinate system is created only when the settings allow it and a name was
                // entered; otherwise the transformation set is not stored.
                if (canCreateTransformationSet && !string.IsNullOrEmpty(newCoordinateSystemName))
                {
                    operations.Add(Operation.Factory.NewCreateOperation(transformationSet));

                    // In a project perspective, the new coordinate system also becomes the master
                    // coordinate system.
                    if (transformationWizardContext.Perspective is Workspace.Project.ProjectPerspective)
                        operations.Add(new SetMasterCoordinateSystemOperation(transformationSet));
                }
            }

            // One operation, or a composite of up to three, goes into history so that a single
            // undo reverts the whole wizard result.
            documentContextCatalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));

            base.Finish();

            if (transformationWizardContext.ShowReport && transformationWizardContext.ReportDescription != null)
            {
                // The report opens asynchronously on the UI thread, after the wizard has finished.
                Execute.OnUIThreadAsync(() => OpenReport(transformationWizardContext.ReportDescription));
            }
        }

        void OnInfoChanged(object sender, System.EventArgs e)
        {
            // Any sender that is not the parameter dictionary is ignored.
            var parameters = sender as Dictionary<string, object>;

            if (parameters != null)
            {
                InformationArea.SetInformation(parameters);

                NotifyOfPropertyChange("ReportOpenGenericValue");
            }
        }

        static string GetDefaultTransformationName(object documentContext)
        {
            // If the context is null, is not an IDocumentContext, or has no perspective, the plain
            // resource text is used; otherwise the perspective's name builder derives a name from
            // it.
            return (documentContext as IDocumentContext)?.Perspective == null
                    ? Resources.Wizard_Transformation_Settings_ItemHeader_NewTransformation
                    : ((IDocumentContext)documentContext).Perspective.NameBuilder.CreateNewTransformationName(Resources.Wizard_Transformation_Settings_ItemHeader_NewTransformation);
        }

        private void OpenReport(ReportDescription reportDescription)
        {
            // The command may be null or may refuse the parameter, and then no report opens.
            ICommand command = ApplicationCommand.Create("OpenTransformationReport", true);

            var param = CommandParametersFactory.NewTransformationReportCommandParameter(
                this.transformationWizardContext,
                reportDescription.Name,
                (ITransformation)this.transformationViewModel.BoxedObject,
                this.transformationWizardContext.GetTransformationSet());

            if (command != null && command.CanExecute(param))
            {
                command.Execute(param);
            }
        }

        /// <summary>
        /// Pages are yielded in wizard order: settings, source, result, and all share one context.
        /// </summary>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            yield return new WizardPageTransformationSettingViewModel(transformationWizardContext);
            yield return new WizardPageTransformationSourceViewModel(transformationWizardContext);
            yield return new WizardPageTransformationResultViewModel(transformationWizardContext);
        }
    }
}
