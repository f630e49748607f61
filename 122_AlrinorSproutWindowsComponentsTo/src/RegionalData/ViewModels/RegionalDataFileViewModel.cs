/*
 * Tracks the processing of one data item and exposes its progress, status and result path as
 * bindable properties. ProcessAsync walks the item and its related items depth-first, runs the
 * PerItem handlers for each, and then runs the OnCompleted handlers. On cancellation it runs the
 * OnCancelled handlers instead. Handlers report back through a shared Progress callback that
 * updates Progress and Status.
 */
using LogManager = NLog.LogManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Service.Localization.Contracts.Models;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
    internal sealed class RegionalDataFileViewModel : BaseViewModel
    {
        /// <summary>
        /// One logger is shared by all instances and is assigned once in the static constructor.
        /// </summary>
        private static readonly Logger Logger;

        private string filePath;
        private IEnumerable<IFileHandler> handlers;
        private double progress;
        private string status;
        private bool _completed;
        private readonly DataItem _item;
        private readonly long _size;
        private readonly string _dataFormat;

        static RegionalDataFileViewModel()
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        public bool Completed
        {
            get => _completed;
            private set => _completed = value;
        }

        public string DataFormat => _dataFormat;

        public string FilePath
        {
            get => filePath;
            private set
            {
                filePath = value;
                NotifyOfPropertyChange(nameof(FilePath));
            }
        }

        public int Id => Item.Id;

        public double Progress
        {
            get => progress;
            set
            {
                // Raises a change notification only when the value actually changes. With
                // double.Equals, NaN counts as equal to NaN.
                if (progress.Equals(value))
                {
                    return;
                }

                progress = value;
                NotifyOfPropertyChange(nameof(Progress));
            }
        }

        public long Size => _size;

        public string Status
        {
            get => status;
            set
            {
                // Ordinal comparison, under which two nulls are equal, so clearing an already-null
                // status raises no notification.
                if (String.Equals(value, status))
                {
                    return;
                }
                status = value;
                NotifyOfPropertyChange(nameof(Status));
            }
        }

        private DataItem Item => _item;

        internal async Task ProcessAsync(string downloadFolder, CancellationToken cancellationToken)
        {
            Progress = 0;

            int errorCounter = 0;

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                Status = Properties.Resources.RegionalData_Downloading;

                // Progress<T> captures the current SynchronizationContext when it is created, so
                // reports from handlers are posted back there when one exists.
                var progressReporter = new Progress<Tuple<double, string>>(tuple =>
                {
                    Progress = tuple.Item1;
                    Status = tuple.Item2;
                });

                // All PerItem handlers for the whole tree finish before any OnCompleted handler
                // starts.
                await ProcessItemAsync(downloadFolder, Item, progressReporter, cancellationToken);

                await ExecuteHandlers(HandlerTrigger.OnCompleted, Item, downloadFolder, progressReporter,
                    cancellationToken);

                // Completed and FilePath are set only when every handler finishes without
                // throwing.
                Completed = true;
                FilePath = Path.Combine(downloadFolder, Item.FileName);
            }
            catch (OperationCanceledException)
            {
                // Acts as a flag, so the OnCancelled handlers run after the catch block and not
                // inside it.
                errorCounter = 1;
            }
            catch (Exception exception)
            {
                // Other failures reset Progress, set an error status and are logged without being
                // rethrown, so the caller sees a finished task.
                Progress = 0;
                Status = Properties.Resources.RegionalData_Error;

                // ReSharper disable once AssignNullToNotNullAttribute
                Logger.Error(exception);
            }

            if (errorCounter == 1)
            {
                // No progress reporter is passed, and the token is already cancelled, so these
                // handlers get the cancelled token.
                await ExecuteHandlers(HandlerTrigger.OnCancelled, Item, downloadFolder, null, cancellationToken);

                Status = Properties.Resources.RegionalData_Cancelled;
            }
        }

        private async Task ExecuteHandlers(HandlerTrigger trigger, DataItem item, string baseFolder,
            Progress<Tuple<double, string>> progressReporter, CancellationToken cancellationToken)
        {
            // Handlers run one at a time in enumeration order, and each is awaited before the next
            // one starts.
            foreach (IFileHandler fileHandler in handlers.Where(x => x.Trigger == trigger))
            {
                await fileHandler.ProcessAsync(item, baseFolder, progressReporter, cancellationToken);
            }
        }

        private async Task ProcessItemAsync(string downloadFolder, DataItem item,
            Progress<Tuple<double, string>> progressReporter, CancellationToken cancellationToken)
        {
            // Checking the token at each level stops the traversal before the next item in the
            // tree.
            cancellationToken.ThrowIfCancellationRequested();

            await ExecuteHandlers(HandlerTrigger.PerItem, item, downloadFolder, progressReporter, cancellationToken);

            // Depth-first order: for item A with related items B (which has C) and D, the handlers
            // run on A, B, C, then D.
            foreach (DataItem dataItem in item.RelatedItems)
            {
                await ProcessItemAsync(downloadFolder, dataItem, progressReporter, cancellationToken);
            }
        }
    }
}
