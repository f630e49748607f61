/*
 * A thickness choice that holds an integer thickness and a text label; the template selector reads
 * HasText to decide how the item is drawn.
 */
using System.Windows.Controls;

using System.Windows;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class LineThicknessSelectorItem : PropertyChangedBase
    {
        private int _thickness;
        public int Thickness
        {
            get { return _thickness; }
            set 
            { 
                _thickness = value; 
            }
        }
        private string _text;
        public string Text
        {
            get { return _text; }
            set 
            {
                _text = value; 
            }
        }
        /// <summary>
        /// Returns true whatever Text holds, so the template selector gives every item of this type
        /// TextAndThicknessTemplate.
        /// </summary>
        public bool HasText { get { return true; } }
    }
}
