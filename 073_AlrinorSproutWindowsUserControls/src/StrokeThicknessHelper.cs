/*
 * Gives stroke-thickness values for drawing items. The default comes from SelectableDesignerItem,
 * the supported sizes are fixed at 1, 2, 3, 5, 7 and 9, and GetClosestThickness snaps any integer
 * onto that list. FromStrokeThicknessLgo maps a value through a public static field found by name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows;
using System.Windows.Annotations;
using System.Reflection;


namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class StrokeThicknessHelper
    {
        #region DefaultStrokeThickness

        public static readonly int DefaultStrokeThicknessField = SelectableDesignerItem.DefaultStrokeThickness;

        public static int DefaultStrokeThickness
        {
            get { return DefaultStrokeThicknessField;}
        }
        #endregion

        /// <summary>
        /// Looks for a public static field named "LgoValue" plus the number, for example
        /// "LgoValue3" for 3. If no such field exists, the input comes back unchanged.
        /// GetValue(null) reads the static field, and the cast throws if it does not hold a boxed
        /// int.
        /// </summary>
        public static int FromStrokeThicknessLgo(int thickness)
        {
            FieldInfo fi = typeof(StrokeThicknessHelper).GetField("LgoValue" + thickness.ToString(), BindingFlags.Public | BindingFlags.Static);
            if (fi == null)
            {
                return thickness;
            }
            // Getting the value from the member field
            return (int)(fi.GetValue(null));
        }

        public static int ToStrokeThicknessLgo(int thickness)
        {
            return thickness;
        }

        #region SupportedStrokeThickness
        /// <summary>
        /// Wrapping the private array in a ReadOnlyCollection stops callers from changing the
        /// supported list.
        /// </summary>
        static readonly int[] _supportedStrokeThickness = { 1, 2, 3, 5, 7, 9 }; //pixels
        static readonly ReadOnlyCollection<int> _supportedStrokeThicknessImp = new ReadOnlyCollection<int>(_supportedStrokeThickness);

        public static ReadOnlyCollection<int> SupportedStrokeThickness
        {
            get { return _supportedStrokeThicknessImp; }
        }
        #endregion

        /// <summary>
        /// An exact match is returned as is. If item is not above the default, the default is
        /// returned at once. Otherwise result walks up the list from 1 until it reaches a value not
        /// below item, so 4 gives 5 when the default is below 4, and 12 ends at 9.
        /// </summary>
        public static int GetClosestThickness(int item)
        {
            int result = StrokeThicknessHelper.DefaultStrokeThickness;
            if (StrokeThicknessHelper.SupportedStrokeThickness.Contains(item))
            {
                result = item;
            }
            else
            {
                for (int i = 0; i < StrokeThicknessHelper.SupportedStrokeThickness.Count; ++i)
                {
                    if (item <= result)
                    {
                        break;
                    }
                    else
                    {
                        result = StrokeThicknessHelper.SupportedStrokeThickness[i];
                    }
                }
            }

            return result;
        }
    }
}
