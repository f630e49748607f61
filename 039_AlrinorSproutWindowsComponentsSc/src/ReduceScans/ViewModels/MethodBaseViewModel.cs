/*
 * Abstract base view model for scan reduction methods. It reports validation state through a
 * ValidationContext, raises property and error change notifications, and builds the reduction
 * work. ReduceScans checks out the scanning license and reads the selected scans and scan groups
 * from the project document. It drops scans already inside a selected group, asks the subclass for
 * one operation per group and per remaining scan, and passes them to the catalog history as a
 * single or composite operation. Subclasses supply the operation factories, validation rules and
 * property reset behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Utility;
using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    public abstract class MethodBaseViewModel : IDataValidator, INotifyDataErrorInfoEx, INotifyPropertyChanged, IValidationRuleProvider
    {
        #region INotifyDataErrorInfo

        /// <summary>
        /// Handlers are stored on a private event so that NotifyOfErrorChange can raise it from
        /// inside the class.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add => this.ErrorsChangedInternal += value;
            remove => this.ErrorsChangedInternal -= value;
        }

        private event EventHandler<DataErrorsChangedEventArgs> ErrorsChangedInternal;

        public bool InputValueHasError { get; set; }

        #endregion

        #region Validation

        public ValidationContext ValidationContext { get; }

        bool IDataValidator.IsValidating { get; set; }

        bool INotifyDataErrorInfo.HasErrors => this.ValidationContext.HasAnyErrors;

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// A missing validation context is replaced by a new one, and this instance is registered
        /// with it as a rule provider so that GetValidationRules takes part in validation.
        /// </summary>
        public MethodBaseViewModel(IDocumentContextManager documentContextManager, ValidationContext validationContext = null)
        {
            this.documentContextManager = documentContextManager ??
                                          throw new ArgumentNullException(nameof(documentContextManager));
            this.ValidationContext = validationContext ?? new ValidationContext();
            this.ValidationContext.TryAddValidationRule(this);
        }

        #region IDataValidator

        /// <summary>
        /// The base supplies no rules; derived view models override this to add their own.
        /// </summary>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield break;
        }

        public void NotifyOfErrorChange([CallerMemberName] string propertyName = null)
        {
            this.ErrorsChangedInternal?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        #endregion

        #region Operation

        public void ReduceScans()
        {
            // If the license cannot be checked out, the method returns silently before the
            // document is read.
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            var uniqueScansToReduce = new EntitySet<IScan>();

            if (!this.documentContextManager.TryGetProjectDocumentContext(out var documentContext)) return;

            var scansToReduce = documentContext.GetSelectedWithScanFromScanGroup<Scan>();
            var scanGroupsToReduce = documentContext.GetSelectedWithScanFromScanGroup<ScanGroup>();

            // Holds every scan that belongs to a selected group. If group G holds scans A and B,
            // and A and C are also selected on their own, only C gets its own operation, so A is
            // not reduced a second time next to G.
            var scansInSelectedScangroups =
                scanGroupsToReduce.SelectMany(x => x.Scans).Distinct().ToHashSet();

            scansToReduce.ForEach(scan =>
            {
                if (scansInSelectedScangroups.Contains(scan))
                {
                    return;
                }
                uniqueScansToReduce.Add(scan);
            });

            // Group operations are added before single scan operations, so groups come first in
            // the combined operation.
            var order = new List<Operation>();

            if (scanGroupsToReduce.Any())
            {
                order.AddRange(scanGroupsToReduce.Select(CreateReduceScanGroupOperation));
            }

            if (uniqueScansToReduce.Any())
            {
                order.AddRange(uniqueScansToReduce.Select(CreateReduceScanOperation));
            }

            // With nothing to reduce, no operation is recorded in the history.
            if (!order.Any())
            {
                return;
            }

            var operation = Operation.Factory.NewSingleOrCompositeOperation(order);
            documentContext.Catalog.History.Do(operation);
        }

        protected abstract ReduceScanGroupOperation CreateReduceScanGroupOperation(IScanGroup scanGroup);

        protected abstract ReduceScanOperation CreateReduceScanOperation(IScan scan);

        /// <summary>
        /// Resets only the properties of this instance that are targets of currently violated
        /// rules, and each property name only once.
        /// </summary>
        public void ResetInvalidProperties()
        {
            foreach (var invalidPropertyName in ValidationContext.GetViolatedRules()
                         .SelectMany(x => x.ValidationTargets)
                         .Where(x => x.TargetPath.TryGetLeaf(this) == this)
                         .SelectMany(x => x.TargetProperties)
                         .Distinct())
            {
                ResetProperty(invalidPropertyName);
            }
        }

        #endregion

        #region INotifyDataErrorInfo

        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return this.ValidationContext.GetValidationErrors(this, propertyName);
        }

        #endregion

        #region INotifyPropertyChanged

        protected virtual void NotifyOfPropertyChange([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Does nothing by default; subclasses decide how a named property returns to a valid
        /// value.
        /// </summary>
        protected virtual void ResetProperty(string propertyName)
        {
        }
    }
}
