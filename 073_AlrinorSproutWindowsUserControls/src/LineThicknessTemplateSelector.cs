/*
 * Picks a data template for list items. LineThicknessSelectorItem instances get one of two
 * templates, chosen by HasText, and every other item, including null, is passed to the base
 * DataTemplateSelector.
 */
using System.Windows.Controls;

using System.Windows;

namespace Alrinor.Sprout.Windows.UserControls
{
    public class LineThicknessTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _textAndThicknessTemplate;
        public DataTemplate TextAndThicknessTemplate
        {
            get { return _textAndThicknessTemplate; }
            set
            {
                _textAndThicknessTemplate = value;
            }
        }

        private DataTemplate _thicknessOnlyTemplate;
        public DataTemplate ThicknessOnlyTemplate
        {
            get { return _thicknessOnlyTemplate; }
            set
            {
                _thicknessOnlyTemplate = value;
            }
        }

        /// <summary>
        /// The as-cast yields null both for a null item and for any other type, so both cases fall
        /// through to the base selection. If the chosen template property was never set, null is
        /// returned.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            LineThicknessSelectorItem ltsi = item as LineThicknessSelectorItem;
            if (null == ltsi)
            {
                return base.SelectTemplate(item, container);
            }
            else
            {
                if (ltsi.HasText)
                {
                    return TextAndThicknessTemplate;
                }
                else
                {
                    return ThicknessOnlyTemplate;
                }
            }
        }
    }
}
