namespace Alrinor.Sprout.Dom
{
	using System;
	using System.Linq;
	using Dom;
	using Extensions;
	using Model;
	using Model.Constraints;
	using Model.Measures;
	using Utility;

	/// <summary>
	/// Represents a pair of ShiftAndRotateSetup and a value.
	/// </summary>
	/// <remarks>
	/// Alrinor.Sprout.Tools.CodeGen is responsible for generating instances of this type.
	/// This type is never to be interfaced with directly by any developer.
	/// </remarks>
	[Serializable]
	public struct ShiftAndRotateSetupValuePair<TValue>	{
		/// <summary>
		/// Both fields are readonly and set only in the constructor, so a pair never changes after
		/// creation; the default struct has a null setup and a default value.
		/// </summary>
		private readonly IShiftAndRotateSetup shiftAndRotateSetup;
		private readonly TValue value;

		/// <summary>
		/// Initializes a new instance of the <see cref="ShiftAndRotateSetupValuePair"/> struct with the specified values.
		/// </summary>
		/// <param name="shiftAndRotateSetup">The <see cref="ShiftAndRotateSetup"/> object to associate with the specified value.</param>
		/// <param name="value">The value to associate with the <see cref="IShiftAndRotateSetup"/>.</param>
		public ShiftAndRotateSetupValuePair(IShiftAndRotateSetup shiftAndRotateSetup, TValue value)
		{
			// No null check is made here; a null setup is stored as given and handled later by
			// ToString.
			this.shiftAndRotateSetup = shiftAndRotateSetup;
			this.value = value;
		}

		/// <summary>
		/// Gets the <see cref="IShiftAndRotateSetup">ShiftAndRotateSetup</see> of the pair.
		/// </summary>
		public IShiftAndRotateSetup ShiftAndRotateSetup { get { return this.shiftAndRotateSetup; } }
		/// <summary>
		/// Gets the value of the pair.
		/// </summary>
		public TValue Value { get { return this.value; } }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="ShiftAndRotateSetupValuePair"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="ShiftAndRotateSetupValuePair"/> <see cref="IShiftAndRotateSetup"/>.</returns>
		/// <remarks>
		/// This method needs to enclosed in [ ] to offset the fact that a generic ValueTuple is not being aliased correctly. VS bug in 15.3?
		/// </remarks>
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			// Each part is wrapped in its own brackets, so a null setup gives "[][value]" and both
			// parts stay distinguishable even when one is empty.
			builder.Append("["); 
			builder.Append(this.ShiftAndRotateSetup != null ? this.ShiftAndRotateSetup.ToString() : "");
			builder.Append("]");
			builder.Append("["); 
			// For a value type TValue this null test is always true, so only reference or nullable
			// values can print as empty brackets.
			builder.Append(this.Value != null ? this.Value.ToString() : "");
			builder.Append("]");
			return builder.ToString();
		}
	}
}
