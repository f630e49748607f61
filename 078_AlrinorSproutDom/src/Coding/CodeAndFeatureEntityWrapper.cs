using Alrinor.Sprout.Dom.Features;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Dom.Coding
{
	/// <inheritdoc />
	/// <summary>
	/// Class for encapsulating feature code based on a specific <see cref="T:Alrinor.Sprout.Dom.TechnicalPoint" />.
	/// </summary>
	public class CodeAndFeatureEntityWrapper : CodeEntityWrapper
	{
		[CanBeNull]
		private string lineworksRoleDisplay;

		/// <summary>
		/// Set only at construction. Null means the point has no feature, so the expressions remove
		/// the placeholder or fall back on the point code.
		/// </summary>
		[CanBeNull]
		private readonly IFeature feature;

		/// <inheritdoc />
		public CodeAndFeatureEntityWrapper(ITechnicalPoint technicalPoint, CodeLookupTable table, string lineworksRoleDisplay = null, IFeature feature = null) : base(technicalPoint, table)
		{
			// The role display is optional and can still be changed after construction.
			LineworksRoleDisplay = lineworksRoleDisplay;
			this.feature = feature;
		}

		/// <summary>
		/// The display name of the role of the lineworks
		/// </summary>
		[CanBeNull]
		public string LineworksRoleDisplay
		{
			get { return lineworksRoleDisplay; }
			set { lineworksRoleDisplay = value; }
		}

		/// <summary>
		/// The editable <see cref="T:Alrinor.Sprout.Dom.Features.IFeature" /> of this <see cref="T:Alrinor.Sprout.Dom.Coding.CodeAndFeatureEntityWrapper" />.
		/// </summary>
		[CanBeNull]
		public IFeature Feature => feature;
	}
}
