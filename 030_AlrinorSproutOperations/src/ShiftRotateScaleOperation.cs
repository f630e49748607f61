/*
 * Applies a plane (XYH) or 3D Helmert transformation to chosen technical points, scans and IFC
 * models as an undoable, redoable operation. The constructor keeps only entity ids and the
 * parameters, which are serialized under short member names. Execute resolves the ids through the
 * operation unit's query cache, adds scans reached from the points through their setups, and sends
 * each non-empty group to the live update. Finalize runs afterwards and, for an XYH transformation
 * with a real nonzero rotation, turns the orientation of instrument setups standing on the
 * transformed points, logging the time taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	public sealed class ShiftRotateScaleOperation : Operation
	{
		private static readonly Logger Logger;

		[DataMember(Name = "mid")]
		private readonly IList<string> ifcModelsIds;

		[DataMember(Name = "tid")]
		private readonly IList<string> scansIds;

		[DataMember(Name = "sid")]
		private readonly IList<string> technicalPointsIds;

		/// <summary>
		/// Only a HelmertXYH or a Helmert3D instance reaches this field, as the constructor rejects
		/// other types.
		/// </summary>
		[DataMember(Name = "tp")]
		private readonly TransformationParam transformationParameters;

		public override string AuditLogEntryKind
		{
			get { return "ShiftRotateScaleOperation"; }
		}

		public override bool CanRedo
		{
			get { return true; }
		}

		public override bool CanUndo
		{
			get { return true; }
		}

		public IList<string> IfcModelsIds
		{
			get { return ifcModelsIds; }
		}

		public IList<string> ScansIds
		{
			get { return scansIds; }
		}

		public IList<string> TechnicalPointsIds
		{
			get { return technicalPointsIds; }
		}

		public TransformationParam TransformationParameters
		{
			get { return transformationParameters; }
		}

		/// <summary>
		/// A null collection counts as empty, and elements that do not also implement IEntity are
		/// skipped without error. Ids are stored in the order given, duplicates included.
		/// </summary>
		public ShiftRotateScaleOperation(TransformationParam transformationParameters, IEnumerable<ITechnicalPoint> technicalPoints, IEnumerable<IScan> scans, IEnumerable<IIfcModel> ifcModels)
		{
			ifcModelsIds = new List<string>();
			scansIds = new List<string>();
			technicalPointsIds = new List<string>();
			if (transformationParameters == null)
			{
				throw new ArgumentNullException("transformationParameters");
			}
			if (!(transformationParameters is HelmertXYH) && !(transformationParameters is Helmert3D))
			{
				throw new ArgumentException(string.Format("Transformation with class {0} is not valid for this operation", transformationParameters.GetType()), "transformationParameters");
			}
			this.transformationParameters = transformationParameters;
			if (technicalPoints != null)
			{
				foreach (IEntity entity in technicalPoints.OfType<IEntity>())
				{
					technicalPointsIds.Add(entity.Id);
				}
			}
			if (scans != null)
			{
				foreach (IEntity entity2 in scans.OfType<IEntity>())
				{
					scansIds.Add(entity2.Id);
				}
			}
			if (ifcModels != null)
			{
				foreach (IEntity entity3 in ifcModels.OfType<IEntity>())
				{
					ifcModelsIds.Add(entity3.Id);
				}
			}
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			QueryCache queryCache = operationUnit.QueryCache;
			// Converting the ids to a hash set collapses duplicates before the lookup.
			IList<TechnicalPoint> list = queryCache.TechnicalPoints.FindMany(technicalPointsIds.ToHashSet<string>());
			EntitySet<Scan> entitySet = queryCache.Scans.FindMany(scansIds.ToHashSet<string>()).ToEntitySet<Scan>();
			EntitySet<IfcModel> entitySet2 = queryCache.IfcModels.FindMany(ifcModelsIds.ToHashSet<string>()).ToEntitySet<IfcModel>();
			// Scans linked to a chosen technical point through its setups join the explicitly
			// chosen scans, so those scans move together with the point.
			entitySet.AddRange(from tp in list
			from s in queryCache.TechnicalPointToSetup[tp]
			from sc in queryCache.SetupToScan[s]
			select sc);
			OperationLiveUpdate operationLiveUpdate = (OperationLiveUpdate)operationUnit.LiveUpdate;
			// Empty groups are skipped, so TransformAndUpdate is called only with entities to
			// change.
			if (list.Count > 0)
			{
				operationLiveUpdate.TransformAndUpdate(list.ToEntitySet<TechnicalPoint>(), transformationParameters, null);
			}
			if (entitySet.Count > 0)
			{
				operationLiveUpdate.TransformAndUpdate(entitySet, transformationParameters, null);
			}
			if (entitySet2.Count > 0)
			{
				operationLiveUpdate.TransformAndUpdate(entitySet2, transformationParameters, null);
			}
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			HelmertXYH helmertXYH = transformationParameters as HelmertXYH;
			if (helmertXYH == null)
			{
				return;
			}
			// A NaN or almost-zero rotation leaves setup orientations as they are, and a Helmert3D
			// transformation never reaches this point.
			if (double.IsNaN(helmertXYH.Rotation))
			{
				return;
			}
			if (MathPrecision.AlmostZero(helmertXYH.Rotation))
			{
				return;
			}
			Diagnostics.ExecuteAndLogTime(delegate()
			{
				UpdateSetups(operationUnit);
			}, "ShiftRotateScaleOperation.UpdateSetups", ShiftRotateScaleOperation.Logger, LogLevel.Info);
		}

		private void UpdateSetups(OperationUnit operationUnit)
		{
			HelmertXYH helmertXYH = transformationParameters as HelmertXYH;
			if (helmertXYH == null)
			{
				return;
			}
			// Only setups whose setup technical point is among the transformed ids are collected.
			EntitySet<TPSInstrumentSetup> entitySet = new EntitySet<TPSInstrumentSetup>();
			IEnumerator<TPSInstrumentSetup> enumerator = operationUnit.QueryCache.TPSInstrumentSetups.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					TPSInstrumentSetup item = enumerator.Current;
					if (item.SetupTechnicalPoint != null && technicalPointsIds.Contains(item.SetupTechnicalPoint.Id()))
					{
						entitySet.Add(item);
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			foreach (TPSInstrumentSetup tpsinstrumentSetup in entitySet)
			{
				TPSInstrumentSetup writableClone = operationUnit.GetWritableClone<TPSInstrumentSetup>(tpsinstrumentSetup);
				// A set-orientation setup with a user azimuth gets the rotation added to that
				// azimuth, and its orientation azimuth is then recomputed from the first setup
				// observation. If that observation or its measurement is missing, the orientation
				// azimuth stays unchanged. Every other setup simply gets the rotation added to its
				// orientation azimuth.
				if (tpsinstrumentSetup.SetupApplicationMethod() == TPSSetupMethod.SetOrientation && !double.IsNaN(tpsinstrumentSetup.SetupApplication.UserEnteredAzimuth))
				{
					writableClone.SetupApplication.UserEnteredAzimuth = Angle.Add(writableClone.SetupApplication.UserEnteredAzimuth, helmertXYH.Rotation);
					ITPSSetupObservation itpssetupObservation = tpsinstrumentSetup.SetupApplication.SetupObservations.FirstOrDefault<ITPSSetupObservation>();
					if (itpssetupObservation != null && itpssetupObservation.Measurement != null)
					{
						double num = itpssetupObservation.HorizontalAngle();
						// A missing horizontal reading is taken as zero.
						if (double.IsNaN(num))
						{
							num = 0.0;
						}
						if (itpssetupObservation.Measurement.IsFace2())
						{
							// A face 2 reading is offset by pi before use, so a reading of 0.5 rad
							// becomes about 3.64 rad.
							num = new Angle(num + 3.141592653589793).Value;
						}
						// Orientation is user azimuth minus reading. For example, an azimuth of
						// 1.0 rad after rotation and a reading of 0.3 rad give an orientation of
						// about 0.7 rad.
						writableClone.OrientationAzimuth = (double.IsNaN(writableClone.SetupApplication.UserEnteredAzimuth) ? 0.0 : Angle.Subtract(writableClone.SetupApplication.UserEnteredAzimuth, num));
					}
				}
				else
				{
					writableClone.OrientationAzimuth = Angle.Add(writableClone.OrientationAzimuth, helmertXYH.Rotation);
				}
				// The cached setup is only read, and the edited writable clone is what gets stored
				// back into the unit.
				operationUnit.Put<TPSInstrumentSetup>(writableClone, true);
			}
		}

		static ShiftRotateScaleOperation()
		{
			Logger = LogManager.GetCurrentClassLogger();
		}
	}
}
