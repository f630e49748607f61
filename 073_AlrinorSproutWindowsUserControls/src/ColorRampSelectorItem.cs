namespace Alrinor.Sprout.Windows.UserControls
{
    using System.Windows.Media;
    using Caliburn.Micro;
    
    /// <summary>
    /// Raises change notifications so the item templates rebind when the custom item's brush is
    /// replaced.
    /// </summary>
    public class ColorRampSelectorItem : PropertyChangedBase
    {
        private Brush brush;
        private string text;
        
        /// <summary>
        /// Gets or sets the <see cref="Brush"/>. 
        /// </summary>
        /// <value>
        /// The <see cref="Brush"/>. 
        /// </value>
        public Brush Brush
        {
            get { return brush; }
            set
            {
                brush = value;
                NotifyOfPropertyChange("Brush");
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                NotifyOfPropertyChange("Text");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="Text"/> property is defined. 
        /// </summary>
        /// <value>
        /// A value indicating whether the <see cref="Text"/> property is defined. 
        /// </value>
        public bool HasText
        {
            // Reads the field, so null and empty text both count as no text.
            get { return !string.IsNullOrEmpty(text); }
        }
    }
}
