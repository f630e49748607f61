/*
 * Exposes a line feature's lengths to a grid as plain numbers, each read from the inherited
 * Bindings store, cast to LengthSi and reduced to its Magnitude after a trace log. UpdateLine
 * hands the modified line to the base class at the position of "Line" in IdPath.
 */
using Caliburn.Micro;

using Alrinor.Geomatics.ExtendedDom.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.EventArgs;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    internal class LineGridViewModel : FeatureGridViewModel
    {
        public double Length
        {
            get
            {
                Log.Trace();
                return ((LengthSi)Bindings["Length"]).Magnitude;
            }
        }

        public double Length2D
        {
            get
            {
                Log.Trace();
                return ((LengthSi)Bindings["Length2D"]).Magnitude;
            }
        }

        /// <summary>
        /// update lines' information
        /// </summary>
        /// <param name="modifiedLine"> The modified Line. </param>
        public void UpdateLine(Line modifiedLine)
        {
            ModifyCurrentGridItem(IdPath.IndexOf("Line"), modifiedLine);
        }
    }
}
