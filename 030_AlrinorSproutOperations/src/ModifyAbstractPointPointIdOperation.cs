using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using Resources = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// An implementation of <see cref="GenericModifiedPropertyOperation{T}"/>
    /// for modifying of point id property on an AbstractPoint instance
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Operations.GenericModifiedPropertyOperation{System.String}" />
    [Serializable]
    internal sealed class ModifyAbstractPointPointIdOperation : GenericModifiedPropertyOperation<string>
    {
        #region Private Fields

        /// <summary>
        /// Defines the logger to log the severity event
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Private Fields

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyAbstractPointPointIdOperation" /> class.
        /// </summary>
        /// <param name="entityId">The entity identifier to modify.</param>
        /// <param name="modifiedProperty">The modified property to modify.</param>
        /// <param name="operationContext">The operation context.</param>
        public ModifyAbstractPointPointIdOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext) :
            base(entityId, modifiedProperty, operationContext)
        {
        }

        #endregion Public Contructor

        #region Protected methods

        /// <summary>
        /// Prepares the specified operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <exception cref="ArgumentNullException">operationUnit is null.</exception>
        /// <exception cref="OperationException">The new point id is already used.</exception>
        protected override void Prepare(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            // NewValue is copied into a local so the lambda below and both messages use the same
            // value for the whole check.
            var newValue = NewValue;

            // The cache holds every point, including the one being renamed, so renaming a point to
            // its current id is refused as a duplicate too.
            if (QueryCache.AbstractPoints.Any(ap => string.Equals(ap.PointId, newValue)))
            {
                // The warning and the exception carry the same invariant-culture message, so the
                // log entry and the error match.
                Logger.Warn(() => string.Format(CultureInfo.InvariantCulture, Resources.Feedback_PointIdNotUniqueError, newValue));
                throw new OperationException(string.Format(CultureInfo.InvariantCulture, Resources.Feedback_PointIdNotUniqueError, newValue));
            }
        }

        /// <summary>
        /// Resets the specified operation unit
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        protected override void Reset(OperationUnit operationUnit)
        {
            // Base reset runs first, so the cache is refreshed only after the point has been
            // restored.
            base.Reset(operationUnit);

            // Queries over AbstractPoint are marked for a batch refresh, so later uniqueness
            // checks see the restored id and not the renamed one.
            QueryCache.AppendBatchQueryTypes(typeof(AbstractPoint));
        }

        #endregion Protected methods
    }
}
