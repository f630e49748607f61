using System.Collections.Generic;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.Math;

namespace Alrinor.Sprout.Windows.Components.Cogo.Tests
{
    /// <summary>
    /// The COGO engine (134's CogoCalculation) as a compute-points method calls it, keeping the parameter the method
    /// hands in and the points computed from it. It hands the method an empty result list, which the method leaves
    /// alone: its result rows carry WPF commands (125's DelegateCommand needs PresentationCore, which Mono lacks) and
    /// clearing old results redraws the 3D view.
    /// </summary>
    sealed class Calculation : ICogoCalculation
    {
        public ICogoParameter Parameter { get; private set; }

        public List<ICogoResult> Results { get; private set; }

        public bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoParameter parameter, out List<ICogoResult> results)
        {
            Parameter = parameter;
            Results = new CogoCalculation().TryCalculate(transformationSetProvider, parameter, out var computed) ? computed : null;
            results = new List<ICogoResult>();
            return true;
        }

        public bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoApplication application)
        {
            return false;
        }

        public Alrinor.Sprout.Dom.IPosition Point(int index = 0)
        {
            return ((ICogoPointResult)Results[index]).TechnicalPoint.Position;
        }
    }
}
