/*
 * Load-time setup for the abstract component assembly. OnLoad initializes dynamic resources, then
 * binds document contexts, then calls an empty override hook, then initializes perspectives.
 * AfterLoad separately registers a fixed set of geometry, setting, instrument and reference types
 * with the context's operation queue. The context model and type provider are imported from
 * ComponentExports on each property read rather than cached. Subclasses may override any step.
 */
using System.Reflection;
using System.Windows;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly : ComponentAssembly, IComponentAssembly
    {
        protected Assembly()
        {
        }

        /// <summary>
        /// Imported through ComponentExports on every read, so a caller that needs it several
        /// times, such as BindContext, keeps it in a local.
        /// </summary>
        protected virtual IContextModel ContextModel
        {
            get
            {
                return ComponentExports.Import<IContextModel>();
            }
        }

        protected virtual ITypeProvider TypeProvider
        {
            get
            {
                return ComponentExports.Import<ITypeProvider>();
            }
        }

        /// <summary>
        /// The order is fixed. Window types are registered inside BindContext before
        /// BindPerspectives hands the same WindowTypeNames to ContextLoader, and subclass overrides
        /// from BindUserExperienceOverrides run after the contexts are bound but before
        /// perspectives are initialized.
        /// </summary>
        public virtual void OnLoad()
        {
            DynamicResourceManager.Initialize();

            BindContext();

            BindUserExperienceOverrides();

            BindPerspectives();
        }

        protected virtual void BindContext()
        {
            Context.RegisterWindowTypes(WindowTypeNames);

            var contextModel = ContextModel;
            // Each GetObject call follows the BindObject for the same perspective name, so
            // properties are added to an object that has already been bound.
            contextModel.BindObject(DocumentTypeNames.PerspectiveTypeNames.ProjectPerspectiveTypeName).To<IDocumentContext>();
            // The project perspective gets an IProjectCommand built over the context's operation
            // queue, and its brandable is supplied as a lambda over Context rather than as a fixed
            // value.
            contextModel.GetObject(DocumentTypeNames.PerspectiveTypeNames.ProjectPerspectiveTypeName).AddProperty<IProjectCommand>(observableOperations => new ActiveOperationsCommand(null, this.Context.OperationQueue), true);
            contextModel.GetObject(DocumentTypeNames.PerspectiveTypeNames.ProjectPerspectiveTypeName).AddProperty<IBrandable>(() => this.Context.Brandable);
            // The library perspective is bound to its own context interface and shares only the
            // brandable property with the project perspective.
            contextModel.BindObject(DocumentTypeNames.PerspectiveTypeNames.LibraryPerspectiveTypeName).To<ILibraryDocumentContext>();
            contextModel.GetObject(DocumentTypeNames.PerspectiveTypeNames.LibraryPerspectiveTypeName).AddProperty<IBrandable>(() => this.Context.Brandable);
        }

        /// <summary>
        /// Empty hook for subclasses, called between context binding and perspective
        /// initialization.
        /// </summary>
        protected virtual void BindUserExperienceOverrides()
        {
        }

        protected virtual void BindPerspectives()
        {
            ContextLoader.Initialize(WindowTypeNames);
        }

        public virtual void AfterLoad()
        {
            // Called separately from OnLoad. Each listed type is registered once, by its Type
            // object, as an external type of the operation queue.
            Context.OperationQueue.RegisterExternalType(typeof(RectF));
            Context.OperationQueue.RegisterExternalType(typeof(MeasuredPointInstrumentPosition));
            Context.OperationQueue.RegisterExternalType(typeof(MeasuredPointReflectorPosition));
            Context.OperationQueue.RegisterExternalType(typeof(BackgroundColoringSetting));
            Context.OperationQueue.RegisterExternalType(typeof(TPSInstrumentType));
            Context.OperationQueue.RegisterExternalType(typeof(TPSStationReference));
            Context.OperationQueue.RegisterExternalType(typeof(TPSStakeoutResultReference));
            Context.OperationQueue.RegisterExternalType(typeof(TPSBeginPositionReference));
            Context.OperationQueue.RegisterExternalType(typeof(LevelPointTypeSetting));
            Context.OperationQueue.RegisterExternalType(typeof(GNSSSatelliteVisibilityReference));
            Context.OperationQueue.RegisterExternalType(typeof(GNSSSatelliteTimeReference));
            Context.OperationQueue.RegisterExternalType(typeof(SimulatedTransmittingPointSpotReference));
            Context.OperationQueue.RegisterExternalType(typeof(SimulatedReceivingPointSpotReference));
            Context.OperationQueue.RegisterExternalType(typeof(HorizontalAlignmentCapability));
            Context.OperationQueue.RegisterExternalType(typeof(VerticalAlignmentCapability));
        }
    }
}
