/*
 * Wraps a level line application as an IChartDefinition for a line chart; the application is fixed
 * at construction and exposed read-only.
 */
namespace Alrinor.Sprout.Reporting.Charts
{
	using Alrinor.Sprout.Dom.Level.Applications;

	/// <summary>
	/// Level line chart definition.
	/// </summary>
	public sealed class LevelLineChartDefinition : IChartDefinition
	{
		#region Constructors and Destructors

		/// <summary>
		/// The argument is stored unchecked, so a null surfaces only when a consumer reads
		/// LevelLineApplication.
		/// </summary>
		public LevelLineChartDefinition(ILevelLineApplication levelLineApplication)
		{
			this.levelLineApplication = levelLineApplication;
		}

		#endregion

		#region Public Properties

		public ILevelLineApplication LevelLineApplication
		{
			get
			{
				return this.levelLineApplication;
			}
		}

		#endregion

		#region Fields

		private readonly ILevelLineApplication levelLineApplication;

		#endregion
	}
}
