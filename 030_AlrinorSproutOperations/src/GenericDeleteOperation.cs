/*
 * Base for delete operations that let each entity type veto its own deletion. Prepare runs the
 * virtual CanDelete inside a timing wrapper; a false result logs a warning and throws
 * OperationException before base.Prepare runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Operations
{
	[Serializable, SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
	[SuppressMessage("Sprout.Rules", "SR0010:TypeMissingClassUidAttribute")]
	public abstract class GenericDeleteOperation<T> : DeleteOperation<T> where T : class, IEntity
	{
		private readonly static Logger Logger = LogManager.GetCurrentClassLogger();

		protected GenericDeleteOperation(DeleteContext deleteContext) : base(deleteContext)
		{
			PushBack(Entity);
		}

		/// <summary>
		/// The default accepts every entity; subclasses override it to add usage checks.
		/// </summary>
		protected virtual bool CanDelete(OperationUnit operationUnit)
		{
			return true;
		}


		protected override void Prepare(OperationUnit operationUnit)
		{
			if(operationUnit == null)
				throw new ArgumentNullException("operationUnit");
			// The check's duration is logged at Info level whatever the result.
			if(!Diagnostics.ExecuteAndLogTime(() => CanDelete(operationUnit), "CanDelete", Logger, LogLevel.Info))
			{
				Logger.Warn(() => string.Format(CultureInfo.InvariantCulture, "Deletion declined for entity {0}.", Entity));
				throw new OperationException(string.Format(CultureInfo.InvariantCulture, "Deletion declined for entity {0}.", Entity));
			}
			// Reached only when CanDelete returned true.
			base.Prepare(operationUnit);
		}
	}
}
