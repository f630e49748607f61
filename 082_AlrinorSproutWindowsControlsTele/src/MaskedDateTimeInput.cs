/*
 * Derives from the Telerik masked date-time input and uses its own type as the default style key.
 * It keeps the template's EditorSite text box so CurrentText can return that box's text, and
 * throws if the template lacks it.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.MaskedInput;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    public class MaskedDateTimeInput : RadMaskedDateTimeInput
    {
        #region Fields
        private PreviewInputTextBox textBox;
        #endregion
       
        #region Constructors

        static MaskedDateTimeInput()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MaskedDateTimeInput),
                new FrameworkPropertyMetadata(typeof(MaskedDateTimeInput)));
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Valid only after OnApplyTemplate has stored the text box; before that the field is null.
        /// </summary>
        public string CurrentText => this.textBox.Text;
        #endregion


        public override void OnApplyTemplate()
        {
            this.textBox = GetTemplateChild("EditorSite") as PreviewInputTextBox;

            if (this.textBox == null)
            {
                throw new NotImplementedException("EditorSite");
            }

            base.OnApplyTemplate();
        }
    }
}
