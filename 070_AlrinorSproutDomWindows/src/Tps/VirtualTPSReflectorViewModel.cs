using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Tps {
	/// <summary>
	/// Domain view model decorator of the <see cref="VirtualTPSReflector"/> domain virtual object.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(TPSReflectorMetadata))]
	public class VirtualTPSReflectorViewModel:VirtualGroupableViewModel, ITPSReflector {
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VirtualTPSReflectorViewModel"/> class. 
		/// </summary>
		/// <param name="boxedObject">The decorated object.</param>
		public VirtualTPSReflectorViewModel(VirtualTPSReflector boxedObject) : this() {
			// Check input argument
			if(boxedObject == null) {
				throw new ArgumentNullException("boxedObject");
			}

			// Set values of the auto-properties
			this.BoxedObject = boxedObject;
		}


		/// <summary>
		/// Prevents a default instance of the <see cref="VirtualTPSReflectorViewModel"/> class from being created.
		/// </summary>
		protected VirtualTPSReflectorViewModel() {
			// Initialize
			this.constant = double.NaN;
		}

		#endregion

		#region ITPSReflector Members

		private string name;

		/// <remarks/>
		public string Name {
			get {
				return this.name;
			}
			set {
				if(object.Equals(value, this.name)) {
					return;
				}

				this.name = value;
				this.RaisePropertyChangedEvent("Name");
			}
		}

		private double constant;

		/// <remarks/>
		public double Constant {
			get {
				return this.constant;
			}
			set {
				if(object.Equals(value, this.constant)) {
					return;
				}

				this.constant = value;
				this.RaisePropertyChangedEvent("Constant");
			}
		}

		#endregion

		/// <summary>
		/// Determines if two objects are equal.
		/// </summary>
		/// <param name="other">The object to compare.</param>
		/// <returns>True if the objects are equal.</returns>
		public bool Equals(ITPSReflector other) {
			return TPSReflectorMetadata.AreEqual(this, other);
		}
	}
}
