/*
 * Holds one named, indexed palette entry whose color is stored twice, as a DoubleColor in
 * m_DoubleColor and as a Sprout Color in m_Color, and publishes changes through Caliburn.Micro
 * notifications for data binding. Each color setter writes one of these, rederives the other
 * through the types' conversions, then raises change events for properties that read from it. R,
 * G, B, A and Hue setters ignore out-of-range input, while the byte-based setters map 0–255 onto
 * 0–1.
 */
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
	/// <summary>
	/// Represents a color contained in a palette which also stores the given name.
	/// </summary>
	public class PaletteColor : PropertyChangedBase
	{
		#region Field Members

		private string m_Name;
		private int m_Index;
		/// <summary>
		/// Main color store: the R, G, B and A getters, the AHSB view and the hue, saturation and
		/// brightness values all read from it.
		/// </summary>
		private DoubleColor m_DoubleColor;
		/// <summary>
		/// Mirror of m_DoubleColor in the Sprout Color type; each color setter refreshes it, so the
		/// Color getter returns it without converting.
		/// </summary>
		private Alrinor.Sprout.Media.Color m_Color;
		private object m_Tag;
		
		#endregion

		#region Properties
		public string Name
		{
			get { return m_Name; }
			set
			{
				if (m_Name != value)
				{
					m_Name = value;
					NotifyOfPropertyChange(() => Name);
				}
			}
		}
		public int Index
		{
			get { return m_Index; }
			set
			{
				if (m_Index != value)
				{
					m_Index = value;
					NotifyOfPropertyChange(() => Index);
				}
			}
		}
		public DoubleColor DoubleColor
		{
			get
			{
				return m_DoubleColor;
			}
			set
			{
				if (m_DoubleColor != value)
				{
					m_DoubleColor = value;
					// Keeps m_Color in step; without this the Color getter would still return the
					// previous color.
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
					NotifyOfPropertyChange(() => R);
					NotifyOfPropertyChange(() => G);
					NotifyOfPropertyChange(() => B);
					NotifyOfPropertyChange(() => A);
				}
			}
		}
		public Sprout.Media.Color Color
		{
			get { return m_Color; }
			set
			{
				if (m_Color != value)
				{
					m_Color = value;
					// Reverse sync: the DoubleColor getter and the component getters read
					// m_DoubleColor, so it has to follow m_Color.
					m_DoubleColor = m_Color;
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => AHSB);
					NotifyOfPropertyChange(() => R);
					NotifyOfPropertyChange(() => G);
					NotifyOfPropertyChange(() => B);
					NotifyOfPropertyChange(() => A);
				}
			}
		}
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AHSB")]
		public AHSB AHSB
		{
			get
			{
				return m_DoubleColor;
			}
			set
			{
				// A null value is ignored and the current color stays.
				if (value != null && m_DoubleColor != value)
				{
					m_DoubleColor = value;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => AHSB);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => R);
					NotifyOfPropertyChange(() => G);
					NotifyOfPropertyChange(() => B);
					NotifyOfPropertyChange(() => A);
				}
			}
		}
		public double R
		{
			get { return m_DoubleColor.R; }
			set
			{
				// Values outside 0.0–1.0 are dropped without error, so 1.2 leaves R unchanged.
				if (m_DoubleColor.R != value && value >= 0.0 && value <= 1.0)
				{
					// R is changed on the stored DoubleColor itself, so m_Color has to be
					// rederived afterwards.
					m_DoubleColor.R = value;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => R);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public double G
		{
			get { return m_DoubleColor.G; }
			set
			{
				if (m_DoubleColor.G != value && value >= 0.0 && value <= 1.0)
				{
					m_DoubleColor.G = value;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => G);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public double B
		{
			get { return m_DoubleColor.B; }
			set
			{
				if (m_DoubleColor.B != value && value >= 0.0 && value <= 1.0)
				{
					m_DoubleColor.B = value;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => B);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public double A
		{
			get { return m_DoubleColor.A; }
			set
			{
				if (m_DoubleColor.A != value && value >= 0.0 && value <= 1.0)
				{
					m_DoubleColor.A = value;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => A);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
				}
			}
		}
		public byte Alpha
		{
			get
			{
				// Scales 0–1 up to a byte and truncates: A = 0.5 gives 127.5, which is returned as
				// 127.
				return (byte)(m_DoubleColor.A * 255.0);
			}
			set
			{
				// Maps the byte onto 0–1, so 51 becomes 0.2; the byte range keeps the result in
				// bounds, so no range check is made.
				var val = value / 255.0;
				if (m_DoubleColor.A != val)
				{
					m_DoubleColor.A = val;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => Alpha);
					NotifyOfPropertyChange(() => A);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => DoubleColor);
				}
			}
		}
		public double Hue
		{
			get
			{
				return m_DoubleColor.AHSB.Hue;
			}
			set
			{
				// Hue is in degrees, and 0 and 360 are both accepted.
				if (m_DoubleColor.AHSB.Hue != value && value >= 0.0 && value <= 360.0)
				{
					// The change is made on a new AHSB built from the current one, which is then
					// converted back and replaces m_DoubleColor.
					var ahsb = new AHSB(m_DoubleColor.AHSB);
					ahsb.Hue = value;

					m_DoubleColor = ahsb;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => Hue);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public byte Saturation
		{
			get
			{
				return (byte)(m_DoubleColor.AHSB.Saturation * 255.0);
			}
			set
			{
				// As with Alpha, 0–255 maps onto 0–1, so 255 gives a saturation of 1.0.
				var val = value / 255.0;
				if (m_DoubleColor.AHSB.Saturation != val)
				{
					var ahsb = new AHSB(m_DoubleColor.AHSB);
					ahsb.Saturation = val;

					m_DoubleColor = ahsb;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => Saturation);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public byte Brightness
		{
			get
			{
				return (byte)(m_DoubleColor.AHSB.Brightness * 255.0);
			}
			set
			{
				var val = value / 255.0;
				if (m_DoubleColor.AHSB.Brightness != val)
				{
					var ahsb = new AHSB(m_DoubleColor.AHSB);
					ahsb.Brightness = val;

					m_DoubleColor = ahsb;
					m_Color = m_DoubleColor;
					NotifyOfPropertyChange(() => Brightness);
					NotifyOfPropertyChange(() => DoubleColor);
					NotifyOfPropertyChange(() => Color);
					NotifyOfPropertyChange(() => AHSB);
				}
			}
		}
		public object Tag
		{
			get { return m_Tag; }
			set
			{
				if (m_Tag != value)
				{
					m_Tag = value;
					NotifyOfPropertyChange(() => Tag);
				}
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Leaves every field at its default and assigns no color.
		/// </summary>
		public PaletteColor() 
		{
		}

		#endregion
	}
}
