/*
 * Moves the master flag from the cached master transformation set to a requested one. Execute
 * clears the flag on the old master and sets it on a writable clone of the new one. If a source
 * catalog was assigned first, it also copies that catalog's CSCS and geoid models onto the new
 * master. Finalize then writes both changed sets into a fresh set built from the query cache,
 * renews the transformation set provider and recalculates averaged points and setups.
 */
namespace Alrinor.Sprout.Operations
{
	using System;
	using System.Linq;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.Persistence;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Workspace;

	using NLog;

	/// <summary>
	/// An operation to make a transformation set the master transformation set.
	/// </summary>
	[Serializable]
	public sealed class SetMasterCoordinateSystemOperation : CoordinateSystemOperation
	{
		#region Constant and Static Fields

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Fields

		/// <summary>
		/// Serialized under short member names, as are the old master and the created flag, so the
		/// operation keeps both sides of the switch.
		/// </summary>
		[DataMember(Name = "nm")]
		private TransformationSet newMaster;

		/// <summary>
		///     whether a new master is created
		/// </summary>
		[DataMember(Name = "nmc")]
		private bool newMasterCreated;

		[DataMember(Name = "om")]
		private TransformationSet oldMaster;

		/// <summary>
		/// Not serialized, so a restored operation has no catalog and skips the model copy in
		/// Execute.
		/// </summary>
		[NonSerialized]
		private IPersistenceCatalog sourceCatalog;

		#endregion

		#region Constructors and Destructors

		public SetMasterCoordinateSystemOperation(ITransformationSet newMaster)
		{
			this.newMaster = (TransformationSet)newMaster;
		}

		#endregion

		#region Public Properties

		public override string AuditLogEntryKind
		{
			get
			{
				return "SMCSOP";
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

		public IPersistenceCatalog SourceCatalog
		{
			get
			{
				return this.sourceCatalog;
			}
			set
			{
				this.sourceCatalog = value;
			}
		}
		#endregion

		#region Methods

		protected override void Execute(OperationUnit operationUnit)
		{
			CscsModel cscsModel = null;
			GeoidModel geoidModel = null;

			if (operationUnit == null)
			{
				throw new ArgumentNullException(nameof(operationUnit));
			}

			// FirstOrDefault gives null when no cached set is master, so the old-master branch is
			// skipped.
			this.oldMaster = QueryCache.TransformationSets.FirstOrDefault(t => t.IsMaster());

			// Returning here leaves every flag unchanged when the requested set already is the
			// master.
			if (this.newMaster.IsIdentical(this.oldMaster))
			{
				return;
			}

			if (this.newMaster != null && this.newMaster.Equals(this.oldMaster))
			{
				return;
			}

			if (this.oldMaster != null)
			{
				this.oldMaster =
					operationUnit.GetWritableClone(this.oldMaster);

				this.oldMaster.TransformationSetFlags &= ~TransformationSetFlags.Master;

				operationUnit.Update(this.oldMaster);
			}

			// With a null new master the old one is only demoted, so no set remains master.
			if (this.newMaster == null)
			{
				return;
			}

			this.newMaster =
				operationUnit.GetWritableClone(this.newMaster);

			// True for a transient clone or one with no identical set in the cache, for example a
			// set imported from another catalog.
			this.newMasterCreated = this.newMaster.IsTransient() || !QueryCache.TransformationSets.Any(t => t.IsIdentical(this.newMaster));

			this.newMaster.MakeMaster();

			if (this.sourceCatalog != null)
			{
				this.newMaster.CopyModels(
					this.sourceCatalog,
					operationUnit,
					false,
					out cscsModel,
					out geoidModel);

				// A model is assigned only when the copy produced one, so an existing model is
				// kept otherwise.
				if (cscsModel != null)
				{
					this.newMaster.CscsModel = cscsModel;
				}

				if (geoidModel != null)
				{
					this.newMaster.GeoidModel = geoidModel;
				}
			}

			operationUnit.Put(this.newMaster, true);
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			// Replacing in this copy and renewing the provider makes later queries see both flag
			// changes.
			var transformationSets = QueryCache.TransformationSets.ToEntitySet();

			if (this.oldMaster != null)
			{
				this.oldMaster.EstablishLocalFilenames(operationUnit);

				transformationSets.Replace(this.oldMaster);
			}

			if (this.newMaster != null)
			{
				this.newMaster.EstablishLocalFilenames(operationUnit);

				transformationSets.Replace(this.newMaster);
			}

			operationUnit.TransformationSetProvider.Value.Renew(transformationSets);

			operationUnit.LiveUpdate.ReCalculateAveragedPoints();

			var setups = Diagnostics.ExecuteAndLogTime(
				() => this.UpdateSetups(operationUnit),
				"{0} Finish",
				Logger,
				LogLevel.Info);

			// When any setup changed, the completed state of the averaged-point recalculation is
			// reset.
			if (setups.Count > 0)
			{
				operationUnit.LiveUpdate.ResetRecalculateAveragedPointsCompleted();
			}
		}

		#endregion
	}
}
