/*
 * Reverses the direction of a levelling line as an operation that can be undone and redone.
 * Execute rejects lines whose level method is unknown or user-entered and lines that form a loop.
 * It then takes a writable clone from the operation unit, swaps the clone's start and end points
 * and, within each setup, trades backsights for foresights while keeping the slot layout. Finally
 * it reverses the setup order, recalculates the line adjustment, and puts the clone into the unit
 * only if that calculation succeeds. AddFrom and Reverse do the flipping of single readings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	public sealed class ReverseLevelLineOperation : Operation
	{
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Serialized under the short member name "lla"; it holds the concrete type because the
		/// constructor casts to it.
		/// </summary>
		[DataMember(Name = "lla")]
		private LevelLineApplication levelLineApplication;

		public ReverseLevelLineOperation(ILevelLineApplication levelLineApplication)
		{
			if (levelLineApplication == null)
			{
				throw new ArgumentNullException(nameof(levelLineApplication));
			}
			// The cast throws InvalidCastException for any other ILevelLineApplication
			// implementation.
			this.levelLineApplication = (LevelLineApplication)levelLineApplication;
		}

		public override string AuditLogEntryKind
		{
			get
			{
				return "Alrinor.Sprout.Operations.Reverse.LevelLineApplication";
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

		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get
			{
				return OperationLiveUpdateFlags.UpdateLevelLineApplications | OperationLiveUpdateFlags.UpdateAveragedPoints;
			}
		}

		public LevelLineApplication LevelLineApplication
		{
			get
			{
				return this.levelLineApplication;
			}
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			if (this.levelLineApplication == null)
			{
				Logger.Error("ReverseLevelLineOperation.Execute : application is null.");
				throw new InvalidOperationException("ReverseLevelLineOperation.Execute : application is null.");
			}
			// All checks run before the clone is taken, so a refused line makes no request to the
			// unit.
			if (this.levelLineApplication.Method == LevelMethod.Unknown || this.levelLineApplication.Method == LevelMethod.UserEntered)
			{
				Logger.Error<LevelMethod>("ReverseLevelLineOperation.Execute : A reverse operation is unsupported for the level method \"{0}\".", this.levelLineApplication.Method);
				throw new InvalidOperationException(string.Format("ReverseLevelLineOperation.Execute : A reverse operation is unsupported for applications having the level method \"{0}\".", this.levelLineApplication.Method));
			}
			if (LevelLineApplicationExtensions.IsLoop(this.levelLineApplication))
			{
				Logger.Error("A loop can't be reversed. You have to delete this LevelLineApplication. - MG2017-06-29");
				throw new InvalidOperationException("A loop can't be reversed. You have to delete this LevelLineApplication. - MG2017-06-29");
			}
			// The edits below go to the clone handed out by the unit, not to the field.
			LevelLineApplication clone = operationUnit.GetWritableClone<LevelLineApplication>(this.levelLineApplication);
			ITechnicalPoint startPoint = clone.StartPoint;
			clone.StartPoint = clone.EndPoint;
			clone.EndPoint = startPoint;
			using (IEnumerator<ILevelSetup> enumerator = clone.LevelSetups.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ILevelSetup current = enumerator.Current;
					var backQueue = new Queue<ILevelMeasurement>();
					var secondBackQueue = new Queue<ILevelMeasurement>();
					var foreQueue = new Queue<ILevelMeasurement>();
					var secondForeQueue = new Queue<ILevelMeasurement>();
					// Readings are sorted into four queues by kind, keeping their order within
					// each kind; other kinds are not queued and are handled in place later.
					foreach (ILevelMeasurement levelMeasurement in current.Measurements)
					{
						switch (levelMeasurement.Kind)
						{
						case LevelMeasurementKind.BacksightOne:
							backQueue.Enqueue(levelMeasurement);
							break;
						case LevelMeasurementKind.BacksightTwo:
							secondBackQueue.Enqueue(levelMeasurement);
							break;
						case LevelMeasurementKind.ForesightOne:
							foreQueue.Enqueue(levelMeasurement);
							break;
						case LevelMeasurementKind.ForesightTwo:
							secondForeQueue.Enqueue(levelMeasurement);
							break;
						}
					}
					// These counts give how many slots of each original kind the setup has;
					// AddFrom counts them down to find the last slot of a kind.
					int backCount = backQueue.Count;
					int secondBackCount = secondBackQueue.Count;
					int foreCount = foreQueue.Count;
					int secondForeCount = secondForeQueue.Count;
					var list = new List<ILevelMeasurement>(current.Measurements.Count);
					// In the original order, each backsight slot is filled with a flipped
					// foresight of the same number and each foresight slot with a flipped
					// backsight. Readings of other kinds keep their place but still pass through
					// Reverse.
					foreach (ILevelMeasurement levelMeasurement2 in current.Measurements.Clone<List<ILevelMeasurement>>())
					{
						switch (levelMeasurement2.Kind)
						{
						case LevelMeasurementKind.BacksightOne:
							AddFrom(list, foreQueue, ref backCount);
							break;
						case LevelMeasurementKind.BacksightTwo:
							AddFrom(list, secondForeQueue, ref secondBackCount);
							break;
						case LevelMeasurementKind.ForesightOne:
							AddFrom(list, backQueue, ref foreCount);
							break;
						case LevelMeasurementKind.ForesightTwo:
							AddFrom(list, secondBackQueue, ref secondForeCount);
							break;
						default:
							list.Add(Reverse(levelMeasurement2));
							break;
						}
					}
					// Readings whose opposite kind has no slot in this setup are appended, flipped.
					foreach (Queue<ILevelMeasurement> queue in new[] { foreQueue, secondForeQueue, backQueue, secondBackQueue })
					{
						while (queue.Count > 0)
						{
							list.Add(Reverse(queue.Dequeue()));
						}
					}
					// The setup's own list is refilled, so the setup object held by the clone
					// stays the same.
					current.Measurements.Clear();
					current.Measurements.AddRange(list);
				}
			}
			// Once the readings are flipped, reversing the setups puts the former last setup at
			// the new start point.
			clone.LevelSetups.Reverse();
			// Both end positions are converted to the local grid through the unit's transformation
			// provider before the adjustment is built.
			var levelLineAdjustment = new LevelLineAdjustment(clone, operationUnit.TransformationSetProvider.ToLocalGrid(clone.StartPoint.DataSource, clone.StartPoint.Position), operationUnit.TransformationSetProvider.ToLocalGrid(clone.EndPoint.DataSource, clone.EndPoint.Position));
			// On failure the exception is thrown before Put, so the reversed clone is not stored.
			if (!levelLineAdjustment.TryCalculate())
			{
				throw new InvalidOperationException("ReverseLevelLineOperation.Execute : The level line adjustment could not be calculated.");
			}
			operationUnit.Put(clone, true);
		}

		/// <summary>
		/// Fills one slot with the next flipped reading from the opposite queue. count drops for
		/// every slot, even when the queue is empty, and at zero the last slot takes all remaining
		/// opposite readings. Example: with 2 BacksightOne and 3 ForesightOne, the first backsight
		/// slot gets one foresight and the second gets the other two. The first two foresight slots
		/// take the two backsights, and the third adds nothing.
		/// </summary>
		private static void AddFrom(ICollection<ILevelMeasurement> levelMeasurements, Queue<ILevelMeasurement> queue, ref int count)
		{
			count--;
			if (queue.Count > 0)
			{
				levelMeasurements.Add(Reverse(queue.Dequeue()));
				if (count <= 0)
				{
					while (queue.Count > 0)
					{
						levelMeasurements.Add(Reverse(queue.Dequeue()));
					}
				}
			}
		}

		private static ILevelMeasurement Reverse(ILevelMeasurement levelMeasurement)
		{
			// The sequential height difference is cleared for every reading passed in, including
			// kinds the switch returns unchanged.
			levelMeasurement.SequentialHeightDifference = double.NaN;
			// kind keeps the kind from before the flip, so the loop below picks out inner readings
			// that shared it.
			LevelMeasurementKind kind = levelMeasurement.Kind;
			switch (kind)
			{
			case LevelMeasurementKind.BacksightOne:
				levelMeasurement.Kind = LevelMeasurementKind.ForesightOne;
				break;
			case LevelMeasurementKind.BacksightTwo:
				levelMeasurement.Kind = LevelMeasurementKind.ForesightTwo;
				break;
			case LevelMeasurementKind.ForesightOne:
				levelMeasurement.Kind = LevelMeasurementKind.BacksightOne;
				break;
			case LevelMeasurementKind.ForesightTwo:
				levelMeasurement.Kind = LevelMeasurementKind.BacksightTwo;
				break;
			default:
				return levelMeasurement;
			}
			// For a reduced reading, inner readings of the same original kind are flipped
			// recursively, and all other inner readings keep their place.
			var iLevelReducedMeasurement = levelMeasurement as ILevelReducedMeasurement;
			if (iLevelReducedMeasurement != null)
			{
				var list = new List<IMeasurement>(iLevelReducedMeasurement.Measurements.Count);
				using (IEnumerator<IMeasurement> enumerator = iLevelReducedMeasurement.Measurements.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						IMeasurement current = enumerator.Current;
						var iLevelMeasurement = current as ILevelMeasurement;
						if (iLevelMeasurement != null && iLevelMeasurement.Kind == kind)
						{
							list.Add(Reverse(iLevelMeasurement));
						}
						else
						{
							list.Add(current);
						}
					}
				}
				iLevelReducedMeasurement.Measurements.Clear();
				iLevelReducedMeasurement.Measurements.AddRange(list);
			}
			return levelMeasurement;
		}
	}
}
