/*
 * Connects Caliburn.Micro to the MEF container held by the base bootstrapper: its IoC hooks
 * resolve and inject through Container, each module's assembly is added to Caliburn's assembly
 * sources, and one shared event aggregator is exported.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows
{
    public class CaliburnBootstrapper : SproutBootstrapper
    {
        public CaliburnBootstrapper()
        {
            Execute.InitializeWithDispatcher();

            // Publications run synchronously on the publisher's thread, with no dispatcher
            // marshalling.
            EventAggregator.DefaultPublicationThreadMarshaller = action => action();

            IoC.BuildUp = o => AttributedModelServices.SatisfyImportsOnce(Container, o);

            // An explicit key wins; otherwise the type's MEF contract name is used.
            IoC.GetInstance = (t, key) => Container.GetExportedValue<object>(key ?? AttributedModelServices.GetContractName(t));
            IoC.GetAllInstances = t => Container.GetExportedValues<object>(AttributedModelServices.GetContractName(t));
        }

        protected override void Initialize()
        {
            base.Initialize();

            foreach (SproutModuleInfo moduleInfo in ModuleManager.Modules)
            {
                AssemblySource.Instance.Add(moduleInfo.Assembly);
            }
        }

        protected override void RegisterProvidedTypes()
        {
            base.RegisterProvidedTypes();
            AttributedModelServices.ComposeExportedValue<IEventAggregator>(Container, new EventAggregator());
        }
    }
}
