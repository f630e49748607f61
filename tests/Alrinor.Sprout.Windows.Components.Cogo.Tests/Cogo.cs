using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Caliburn.Micro;
using Xunit;

// The view models read the process-wide service provider.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    /// <summary>
    /// What a COGO method view model is handed in the program: an open project's document context (here one whose
    /// perspective converts nothing, so points stay in the local grid), the event aggregator the hub exports, and a
    /// shape manager with no shapes (so nothing is drawn).
    /// </summary>
    static class Cogo
    {
        static bool started;

        internal static IDocumentContext Document()
        {
            if (!started)
            {
                started = true;
                var locator = new ServiceLocator(new CompositionContainer());
                Core.Modularity.ServiceProvider.SetProvider(() => locator);
                Core.Modularity.ServiceProvider.Current.RegisterExport<IEventAggregator>(new EventAggregator());

                // Nothing in the build maps a domain type to its view model yet, so the domain view models of 070 are
                // registered through the boxing's own extension point, each for the type its constructor boxes.
                var constructors = new Dictionary<Type, ConstructorInfo>();
                foreach (var viewModel in typeof(TechnicalPointViewModel).Assembly.GetTypes())
                {
                    foreach (var constructor in viewModel.GetConstructors())
                    {
                        var parameters = constructor.GetParameters();
                        if (!viewModel.IsAbstract && typeof(ISproutDomainViewModel).IsAssignableFrom(viewModel) && parameters.Length == 1
                            && typeof(Model.IDomainObject).IsAssignableFrom(parameters[0].ParameterType))
                        {
                            constructors[parameters[0].ParameterType] = constructor;
                        }
                    }
                }

                foreach (var type in constructors.Keys)
                {
                    SproutDomainViewModel.FactoryProvider[type] = (boxedType, simple, context) => (ISproutDomainViewModel)constructors[simple.GetType()].Invoke(new object[] { simple });
                }
            }

            var perspective = Stand<IPerspective>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_TransformationSetProvider"] = _ => TransformationSetProvider.Empty,
            });
            var coordinateSystemSettings = Stand<ISettingGovernor<CoordinateSystemSettings>>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Current"] = _ => new CoordinateSystemSettings(),
            });
            var unitSettings = Stand<ISettingGovernor<UnitSettings>>.Of(new Dictionary<string, Func<object[], object>> { ["get_Current"] = _ => new UnitSettings() });
            return Stand<IDocumentContext>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Perspective"] = _ => perspective,
                ["get_CoordinateSystemSettings"] = _ => coordinateSystemSettings,
                ["get_UnitSettings"] = _ => unitSettings,
            });
        }

        internal static ShapeManager Shapes()
        {
            return new ShapeManager { Context = ShapeManagerContext.Empty };
        }

        internal static IPoint3 Grid(double northing, double easting, double height = 0)
        {
            return new Alrinor.Sprout.Dom.Position(Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGridEllipsoidal, northing, easting, height, DimensionKind.XYZ);
        }
    }
}
