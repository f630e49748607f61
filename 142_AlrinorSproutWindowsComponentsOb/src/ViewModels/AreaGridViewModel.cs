/*
 * Exposes an area feature's measured sizes to a grid as plain numbers. Each getter logs a trace,
 * reads a value from the inherited Bindings store by key, casts it to its unit type and returns
 * only Magnitude, dropping the unit. A missing key or a value of another type fails only when the
 * property is read. UpdateArea hands the modified area to the base class for the grid item at the
 * position of "Area" in IdPath.
 */
using Caliburn.Micro;

using Alrinor.Geomatics.Computation;
using Alrinor.Geomatics.ExtendedDom.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.EventArgs;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    internal class AreaGridViewModel : FeatureGridViewModel
    {
        public double Area
        {
            get
            {
                Log.Trace();
                // Area and Area2D read separate keys, but both must hold AreaSi values for the
                // cast to succeed.
                return ((AreaSi)Bindings["Area"]).Magnitude;
            }
        }

        public double Area2D
        {
            get
            {
                Log.Trace();
                return ((AreaSi)Bindings["Area2D"]).Magnitude;
            }
        }

        public double Perimeter
        {
            get
            {
                Log.Trace();
                // Both perimeter keys must hold LengthSi values for the cast to succeed.
                return ((LengthSi)Bindings["Perimeter"]).Magnitude;
            }
        }

        public double Perimeter2D
        {
            get
            {
                Log.Trace();
                return ((LengthSi)Bindings["Perimeter2D"]).Magnitude;
            }
        }

        /// <summary>
        /// update area information
        /// </summary>
        /// <param name="modifiedArea"> The modified Area. </param>
        public void UpdateArea(Area modifiedArea)
        {
            ModifyCurrentGridItem(IdPath.IndexOf("Area"), modifiedArea);
        }
    }
}
