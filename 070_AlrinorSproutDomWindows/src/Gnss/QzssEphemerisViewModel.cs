using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataTypeAttribute(typeof(QzssEphemerisMetadata))]
	public class QzssEphemerisViewModel : GNSSEphemerisViewModel, IQzssEphemeris
	{
		/// <summary>
		///     Constructs an instance of a class from the passed boxed object instance.
		/// </summary>
		public QzssEphemerisViewModel(QzssEphemeris boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException(nameof(boxedObject));
			}

			BoxedObject = boxedObject;
		}

		/// <summary>
		///     Constructs an instance of a class.
		/// </summary>
		protected QzssEphemerisViewModel()
		{
			tgd = double.NaN;
			n = double.NaN;
		}

		uint tow;

		public uint Tow
		{
			get { return tow; }
			set
			{
				if (!Equals(value, tow))
				{
					tow = value;
                    RaisePropertyChangedEvent(nameof(Tow));
				}
			}
		}

		byte health;

		public byte Health
		{
			get { return health; }
			set
			{
				if (!Equals(value, health))
				{
					health = value;
                    RaisePropertyChangedEvent(nameof(Health));
				}
			}
		}

		ushort iODE;

		public ushort IODE
		{
			get { return iODE; }
			set
			{
				if (!Equals(value, iODE))
				{
					iODE = value;
                    RaisePropertyChangedEvent(nameof(IODE));
				}
			}
		}

		ushort iODC;

		public ushort IODC
		{
			get { return iODC; }
			set
			{
				if (!Equals(value, iODC))
				{
					iODC = value;
                    RaisePropertyChangedEvent(nameof(IODC));
				}
			}
		}

		byte asFlag;

		public byte AsFlag
		{
			get { return asFlag; }
			set
			{
				if (!Equals(value, asFlag))
				{
					asFlag = value;
                    RaisePropertyChangedEvent(nameof(AsFlag));
				}
			}
		}

		byte urai;

		public byte Urai
		{
			get { return urai; }
			set
			{
				if (!Equals(value, urai))
				{
					urai = value;
                    RaisePropertyChangedEvent(nameof(Urai));
				}
			}
		}

		byte fitInterval;

		public byte FitInterval
		{
			get { return fitInterval; }
			set
			{
				if (!Equals(value, fitInterval))
				{
					fitInterval = value;
                    RaisePropertyChangedEvent(nameof(FitInterval));
				}
			}
		}

		double tgd;

		public double Tgd
		{
			get { return tgd; }
			set
			{
				if (!Equals(value, tgd))
				{
					tgd = value;
                    RaisePropertyChangedEvent(nameof(Tgd));
				}
			}
		}

		uint toc;

		public uint Toc
		{
			get { return toc; }
			set
			{
				if (!Equals(value, toc))
				{
					toc = value;
                    RaisePropertyChangedEvent(nameof(Toc));
				}
			}
		}

		double n;

		public double N
		{
			get { return n; }
			set
			{
				if (!Equals(value, n))
				{
					n = value;
                    RaisePropertyChangedEvent(nameof(N));
				}
			}
		}

        public bool Equals(IQzssEphemeris other) => QzssEphemerisMetadata.AreEqual(this, other);
	}
}
