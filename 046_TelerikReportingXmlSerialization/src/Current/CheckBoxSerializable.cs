/*
 * Carries check box images through serialization. ImageSource holds a value either as an encoded
 * image string or as a plain expression string, and ResolveSource turns it back into the object
 * the check box expects. CheckBoxSerializable captures its check box's three images as ImageSource
 * values when constructed, so the getters return them for writing. When a reader assigns an
 * ImageSource, the setter keeps it and pushes the resolved value into the check box.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.ComponentModel;
	using Telerik.Reporting;
	using Telerik.Reporting.Drawing;

	internal class ImageSource
	{
		[DefaultValue(null)]
		public string Expression { get; set; }

		[DefaultValue(null)]
		public string Image { get; set; }

		/// <summary>
		/// A System.Drawing.Image is encoded through ImageConverter; any other value is kept as its
		/// ToString text.
		/// </summary>
		public ImageSource(object value)
		{
			if (value is System.Drawing.Image)
			{
				this.Image = ImageConverter.ConvertToString((System.Drawing.Image)value);
			}
			else
			{
                this.Expression = value.ToString();
			}
		}

		public ImageSource()
		{
		}

		public object ResolveSource()
		{
			// An image string takes precedence; otherwise the expression is returned, which is
			// null when neither was set.
			if (!string.IsNullOrEmpty(this.Image))
			{
				return ImageConverter.ConvertFromString(this.Image);
			}

			return this.Expression;
		}
	}
	
	internal class CheckBoxSerializable : Serializable<CheckBox>
	{
		private ImageSource uncheckedImage;
		private ImageSource checkedImage;
		private ImageSource indeterminateImage;

		private StyleSerializable style;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (this.style == null)
				{
					this.style = new StyleSerializable(this.Component.Style);
				}
				return this.style;
			}
		}
		internal bool ShouldSerializeStyle()
		{
			return this.Component.ShouldSerializeStyle();
		}
		private void ResetStyle()
		{
			this.Component.ResetStyle();
		}

		[DefaultValue(null)]
		public ImageSource UncheckedImage
		{
            get
            {
                return this.uncheckedImage;
            }
            // Both the stored wrapper and the check box are updated, so the getter and the
            // component agree after reading.
            set
            {
                this.uncheckedImage = value;
                this.Component.UncheckedImage = value.ResolveSource();
            }
		}

		[DefaultValue(null)]
		public ImageSource CheckedImage
		{
            get
            {
                return this.checkedImage;
            }
            set
            {
                this.checkedImage = value;
                this.Component.CheckedImage = value.ResolveSource();
            }
		}

		[DefaultValue(null)]
		public ImageSource IndeterminateImage
		{
            get
            {
                return this.indeterminateImage;
            }
            set
            {
                this.indeterminateImage = value;
                this.Component.IndeterminateImage = value.ResolveSource();
            }
		}

        public CheckBoxSerializable(CheckBox checkBox)
            : base(checkBox)
		{
            this.checkedImage = SetImageSource(checkBox.CheckedImage);
            this.uncheckedImage = SetImageSource(checkBox.UncheckedImage);
            this.indeterminateImage = SetImageSource(checkBox.IndeterminateImage);
		}

		/// <summary>
		/// A missing image stays null, matching the DefaultValue(null) on each image property.
		/// </summary>
		private static ImageSource SetImageSource(object value)
		{
			if (value != null)
			{
				return new ImageSource(value);
			}
			return null;
		}
        
        public CheckBoxSerializable() : this(new CheckBox())
		{
		}
	}
}
