/*
 * Summarizes a composite operation for the audit log by building one child view model per
 * contained operation and joining the children's texts. GetDetailsText and GetOperationName both
 * go through GetChildrenOperationViewModels. That method creates the children under a lock on its
 * first call and then returns the same cached list. Duplicate texts are removed before joining
 * with the resource separators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// The view model for a <see cref="CompositeOperation"/>.
    /// </summary>
    internal class CompositeOperationViewModel : OperationBaseViewModel
    {
        #region Private Fields

        /// <summary>
        /// Guards the one-time creation of the child list so that concurrent first calls cannot
        /// build two lists.
        /// </summary>
        private readonly object childrenOperationsViewModelsLock;
        private readonly CompositeOperation compositeOperation;
        private readonly OperationAuditLogEntry operationAuditLogEntry;
        /// <summary>
        /// Stays null until the first call to GetChildrenOperationViewModels.
        /// </summary>
        private List<OperationBaseViewModel> childrenOperationsViewModels;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeOperationViewModel"/> class.
        /// </summary>
        /// <param name="context">The domain item context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="compositeOperation">The composite operation instance.</param>
        public CompositeOperationViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, CompositeOperation compositeOperation)
            : base(context, operationAuditLogEntry)
        {
            this.childrenOperationsViewModelsLock = new object();
            this.operationAuditLogEntry = operationAuditLogEntry;
            this.compositeOperation = compositeOperation ?? throw new ArgumentNullException(nameof(compositeOperation));
        }

        #endregion Constructors

        #region Protected Methods

        /// <inheritdoc/>
        protected override string GetDetailsText()
        {
            var details = new List<string>();
            foreach (var vm in this.GetChildrenOperationViewModels())
            {
                // Blank or whitespace-only details are skipped, so the joined text never has empty
                // segments between separators.
                if (string.IsNullOrWhiteSpace(vm.Details.Value))
                {
                    continue;
                }

                details.Add(vm.Details.Value);
            }

            // Example: child details "Moved", "", "Moved", "Renamed" join to "Moved", separator,
            // "Renamed". If no child has details, the result is an empty string.
            return string.Join(Properties.Resources.AuditLog_OperationsSeperator, details.Distinct());
        }

        /// <inheritdoc/>
        protected override string GetOperationName()
        {
            var names = new List<string>();
            foreach (var vm in this.GetChildrenOperationViewModels())
            {
                // Unlike details, names are not filtered for blanks.
                names.Add(vm.OperationName.Value);
            }

            return string.Join(Properties.Resources.AuditLog_OperationsNameSeperator, names.Distinct());
        }

        #endregion Protected Methods

        #region Private Methods

        private List<OperationBaseViewModel> GetChildrenOperationViewModels()
        {
            lock (this.childrenOperationsViewModelsLock)
            {
                // The children are built only once, so later changes to
                // compositeOperation.Operations do not show up in this list.
                if (this.childrenOperationsViewModels == null)
                {
                    this.childrenOperationsViewModels = new List<OperationBaseViewModel>();
                    foreach (var operation in compositeOperation.Operations)
                    {
                        // Each child shares this view model's context and the parent's audit log
                        // entry.
                        var operationViewModel = OperationViewModelFactory.CreateViewModel(this.Context, operation, this.operationAuditLogEntry);
                        this.childrenOperationsViewModels.Add(operationViewModel);
                    }
                }

                // Every caller receives the same list instance, not a copy.
                return this.childrenOperationsViewModels;
            }
        }

        #endregion Private Methods
    }
}
