namespace Alrinor.Sprout.Dom.Windows.Gnss {
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;

	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.Gnss.GalileoClockMetadata))]
	public class GalileoClockViewModel : SproutDomainViewModel, IGalileoClock, IMetadataProvider, System.IEquatable<IGalileoClock> {
		
		private ushort wN;
		private uint tow;
		private double a0;
		private double a1;
		private sbyte deltaTls;
		private ushort wNt;
		private uint tot;
		private ushort wNlsf;
		private uint dN;
		private sbyte deltaTlsf;
		private double a0G;
		private double a1G;
		private ushort wN0G;
		private uint t0G;
		
		public GalileoClockViewModel(GalileoClock boxedObject) : this() {
			if (boxedObject == null) {
				throw new System.ArgumentNullException("boxedObject");
			}
			this.BoxedObject = boxedObject;
		}

		protected GalileoClockViewModel() : base() {
			this.a0 = double.NaN;
			this.a1 = double.NaN;
			this.a0G = double.NaN;
			this.a1G = double.NaN;
		}
		
		public ushort WN	{
			get {
				return this.wN;
			}
			set {
				if (object.Equals(value, this.wN)) {
					return;
				}
				this.wN = value;
				this.RaisePropertyChangedEvent("WN");
			}
		}

		public uint Tow	{
			get {
				return this.tow;
			}
			set {
				if (object.Equals(value, this.tow)) {
					return;
				}
				this.tow = value;
				this.RaisePropertyChangedEvent("Tow");
			}
		}

		public double A0	{
			get {
				return this.a0;
			}
			set {
				if (object.Equals(value, this.a0)) {
					return;
				}
				this.a0 = value;
				this.RaisePropertyChangedEvent("A0");
			}
		}

		public double A1	{
			get {
				return this.a1;
			}
			set {
				if (object.Equals(value, this.a1)) {
					return;
				}
				this.a1 = value;
				this.RaisePropertyChangedEvent("A1");
			}
		}

		public sbyte DeltaTls	{
			get {
				return this.deltaTls;
			}
			set {
				if (object.Equals(value, this.deltaTls)) {
					return;
				}
				this.deltaTls = value;
				this.RaisePropertyChangedEvent("DeltaTls");
			}
		}

		public ushort WNt	{
			get {
				return this.wNt;
			}
			set {
				if (object.Equals(value, this.wNt)) {
					return;
				}
				this.wNt = value;
				this.RaisePropertyChangedEvent("WNt");
			}
		}

		public uint Tot	{
			get {
				return this.tot;
			}
			set {
				if (object.Equals(value, this.tot)) {
					return;
				}
				this.tot = value;
				this.RaisePropertyChangedEvent("Tot");
			}
		}

		public ushort WNlsf	{
			get {
				return this.wNlsf;
			}
			set {
				if (object.Equals(value, this.wNlsf)) {
					return;
				}
				this.wNlsf = value;
				this.RaisePropertyChangedEvent("WNlsf");
			}
		}

		public uint DN	{
			get {
				return this.dN;
			}
			set {
				if (object.Equals(value, this.dN)) {
					return;
				}
				this.dN = value;
				this.RaisePropertyChangedEvent("DN");
			}
		}

		public sbyte DeltaTlsf	{
			get {
				return this.deltaTlsf;
			}
			set {
				if (object.Equals(value, this.deltaTlsf)) {
					return;
				}
				this.deltaTlsf = value;
				this.RaisePropertyChangedEvent("DeltaTlsf");
			}
		}

		public double A0G	{
			get {
				return this.a0G;
			}
			set {
				if (object.Equals(value, this.a0G)) {
					return;
				}
				this.a0G = value;
				this.RaisePropertyChangedEvent("A0G");
			}
		}

		public double A1G	{
			get {
				return this.a1G;
			}
			set {
				if (object.Equals(value, this.a1G)) {
					return;
				}
				this.a1G = value;
				this.RaisePropertyChangedEvent("A1G");
			}
		}

		public ushort WN0G	{
			get {
				return this.wN0G;
			}
			set {
				if (object.Equals(value, this.wN0G)) {
					return;
				}
				this.wN0G = value;
				this.RaisePropertyChangedEvent("WN0G");
			}
		}

		public uint T0G	{
			get {
				return this.t0G;
			}
			set {
				if (object.Equals(value, this.t0G)) {
					return;
				}
				this.t0G = value;
				this.RaisePropertyChangedEvent("T0G");
			}
		}
		
		public bool Equals(IGalileoClock other) {
			return GalileoClockMetadata.AreEqual(this, other);
		}
	}
}
