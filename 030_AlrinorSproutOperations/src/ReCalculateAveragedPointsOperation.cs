/*
 * Makes the operation unit's live-update service recompute the averaged point positions and then
 * the averaged GNSS chains. The operation can be undone and redone, and its audit kind is a fixed
 * code.
 */
namespace Alrinor.Sprout.Operations
{
	using System;

	using Alrinor.Sprout.Operations.Contracts;

	using NLog;

	/// <summary>
	///     This operation will cause the controller to recalculate the averaged point positions.
	/// </summary>
	[Serializable]
	public sealed class ReCalculateAveragedPointsOperation : Operation
	{
		#region Constant and Static Fields

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Constructors and Destructors

		public ReCalculateAveragedPointsOperation()
		{
		}

		#endregion

		#region Public Properties

		public override string AuditLogEntryKind
		{
			get
			{
				return "TESTOP";
			}
		}


		public override bool CanRedo
		{
			get
			{
				return true;
			}
		}


		public override bool CanUndo
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Both flags cover exactly the two recalculations made in Execute, so the live update
		/// knows which averaged data this operation changes.
		/// </summary>
		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get
			{
				return 
					OperationLiveUpdateFlags.UpdateAveragedPoints |
					OperationLiveUpdateFlags.UpdateAveragedChains;
			}
		}
		#endregion

		#region Methods

		protected override void Execute(OperationUnit operationUnit)
		{
			operationUnit.LiveUpdate.ReCalculateAveragedPoints();
			operationUnit.LiveUpdate.ReCalculateAveragedGNSSChains();
		}

		#endregion
	}
}
