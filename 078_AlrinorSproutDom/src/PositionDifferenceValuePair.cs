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
	/// Represents a pair of PositionDifference and a value.
	/// </summary>
	/// <remarks>
	/// Alrinor.Sprout.Tools.CodeGen is responsible for generating instances of this type.
	/// This type is never to be interfaced with directly by any developer.
	/// </remarks>
	[Serializable]
	public struct PositionDifferenceValuePair<TValue>	{
		/// <summary>
		/// Both fields are readonly and set only in the constructor, so a pair never changes after
		/// creation; the default struct has a null difference and a default value.
		/// </summary>
		private readonly IPositionDifference positionDifference;
		private readonly TValue value;

		/// <summary>
		/// Initializes a new instance of the <see cref="PositionDifferenceValuePair"/> struct with the specified values.
		/// </summary>
		/// <param name="positionDifference">The <see cref="PositionDifference"/> object to associate with the specified value.</param>
		/// <param name="value">The value to associate with the <see cref="IPositionDifference"/>.</param>
		public PositionDifferenceValuePair(IPositionDifference positionDifference, TValue value)
		{
			// No null check is made here; a null difference is stored as given and handled later
			// by ToString.
			this.positionDifference = positionDifference;
			this.value = value;
		}

		/// <summary>
		/// Gets the <see cref="IPositionDifference">PositionDifference</see> of the pair.
		/// </summary>
		public IPositionDifference PositionDifference { get { return this.positionDifference; } }
		/// <summary>
		/// Gets the value of the pair.
		/// </summary>
		public TValue Value { get { return this.value; } }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="PositionDifferenceValuePair"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="PositionDifferenceValuePair"/> <see cref="IPositionDifference"/>.</returns>
		/// <remarks>
		/// This method needs to enclosed in [ ] to offset the fact that a generic ValueTuple is not being aliased correctly. VS bug in 15.3?
		/// </remarks>
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			// Each part is wrapped in its own brackets, so a null difference gives "[][value]" and
			// both parts stay distinguishable even when one is empty.
			builder.Append("["); 
			builder.Append(this.PositionDifference != null ? this.PositionDifference.ToString() : "");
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
