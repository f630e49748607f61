/*
 * Pairs a unit value of type T with the name and precision kept by the base UnitViewModel and
 * gives it value equality. Equals first requires another UnitViewModel with equal Precision, then
 * tries seven closed generic forms over the known unit types and compares units; GetHashCode
 * combines the same two values.
 */
using System;

using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.ViewModels {
    [CLSCompliant(false)]
    public class UnitViewModel<T> : UnitViewModel where T : struct, IComparable, IConvertible, IFormattable
    {
        private readonly T _unit;

        public UnitViewModel(int precision, T unit, string name)
            : base(name, precision)
        {
            this._unit = unit;
        }

        public T Unit
        {
            get
            {
                return this._unit;
            }
        }

        /// <summary>
        /// Name is never compared, so models that differ only in name are equal. A UnitViewModel
        /// over any other type argument with matching precision throws NotSupportedException
        /// instead of returning false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            var s = obj as UnitViewModel;
            if (s == null)
                return false;

            if (!Precision.Equals(s.Precision))
                return false;

            var vm = obj as UnitViewModel<AngularUnit>;
            if (vm != null)
                return Unit.Equals(vm.Unit);

            var am = obj as UnitViewModel<AreaUnit>;
            if (am != null)
                return Unit.Equals(am.Unit);

            var lm = obj as UnitViewModel<LinearUnit>;
            if (lm != null)
                return Unit.Equals(lm.Unit);

            var pm = obj as UnitViewModel<PressureUnit>;
            if (pm != null)
                return Unit.Equals(pm.Unit);

            var tm = obj as UnitViewModel<TemperatureUnit>;
            if (tm != null)
                return Unit.Equals(tm.Unit);

            var uvm = obj as UnitViewModel<VolumeUnit>;
            if (uvm != null)
                return Unit.Equals(uvm.Unit);

            var vvm = obj as UnitViewModel<SlopeUnit>;
            if (vvm != null)
                return Unit.Equals(vvm.Unit);

            throw new NotSupportedException(obj.GetType().ToString());
        }

        public override int GetHashCode()
        {
            // The int addition is unchecked by default, so a large sum wraps instead of throwing.
            return Unit.GetHashCode() + Precision.GetHashCode();
        }
    }
}
