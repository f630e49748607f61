/*
 * Provides the non-generic command type plus static factories that construct a command and
 * register it under its id with CommandProvider.Instance. One factory yields a nested command
 * whose executability depends on a preparation step. That command reports false until a supplied
 * predicate says the parameter is prepared, and meanwhile runs a caller-supplied task in the
 * background. When the task returns true, CanExecuteChanged is raised so the UI queries again. A
 * static flag shared by all instances of the nested command gates it globally.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;

namespace Alrinor.Sprout.Windows
{
    public class DelegateCommand : DelegateCommand<object>
    {
        /// <summary>
        /// Shared by every instance; it starts true, and after Disable sets it to false the
        /// prepared command's CanExecuteOverride returns false for any parameter.
        /// </summary>
        private static bool isDisabled = true;

        public DelegateCommand([NotNull] Action<object> execute) 
            : base(execute)
        {
        }

        public DelegateCommand([NotNull] Action<object> execute, [NotNull] Func<object, bool> canExecute) 
            : base(execute, canExecute)
        {
        }

        public DelegateCommand([NotNull] string id, [NotNull] Action<object> execute)
            : base(id, execute)
        {
        }

        public DelegateCommand([NotNull] string id, [NotNull] Action<object> execute, [NotNull] Func<object, bool> canExecute)
            : base(id, execute, canExecute)
        {
        }

        #region PUBLIC - Static Properties

        public static bool IsDisabled
        {
            get { return isDisabled; }

            private set { isDisabled = value; }
        }

        #endregion

        #region PUBLIC - Static Methods

        [NotNull]
        public static DelegateCommand CreateAndRegister([NotNull] string id, [NotNull] Action<object> execute)
        {
            var command = new DelegateCommand(id, execute);
            // Registration happens right after construction, so the returned command is already
            // reachable through the provider by its id.
            CommandProvider.Instance.RegisterCommand(id, command);
            return command;
        }

        [NotNull]
        public static DelegateCommand<TParameter> CreateAndRegister<TParameter>([NotNull] string id, [NotNull] Action<TParameter> execute) where TParameter : class
        {
            var command = new DelegateCommand<TParameter>(id, execute);
            CommandProvider.Instance.RegisterCommand(id, command);
            return command;
        }

        [NotNull]
        public static DelegateCommand CreateAndRegister([NotNull] string id, [NotNull] Action<object> execute, [NotNull] Func<object, bool> canExecute)
        {
            var command = new DelegateCommand(id, execute, canExecute);
            CommandProvider.Instance.RegisterCommand(id, command);
            return command;
        }

        [NotNull]
        public static DelegateCommand<TParameter> CreateAndRegister<TParameter>([NotNull] string id, [NotNull] Action<TParameter> execute, [NotNull] Func<TParameter, bool> canExecute) where TParameter : class
        {
            var command = new DelegateCommand<TParameter>(id, execute, canExecute);
            CommandProvider.Instance.RegisterCommand(id, command);
            return command;
        }

        [NotNull]
        public static DelegateCommand CreateAndRegister([NotNull] string id, [NotNull] Action<object> execute, [NotNull] Func<object, bool> canExecute, [NotNull] Func<object, CancellationToken, Task<bool>> prepareCanExecute, [NotNull] Predicate<object> isCanExecutePreparedPredicate)
        {
            // Only this overload produces the preparation-aware command; its result is typed as
            // the base class.
            var command = new AsyncDelegateCommand(id, execute, canExecute, prepareCanExecute, isCanExecutePreparedPredicate);
            CommandProvider.Instance.RegisterCommand(id, command);
            return command;
        }

        /// <summary>
        /// One-way: the setter is private and no member here sets the flag back to true.
        /// </summary>
        public static void Disable()
        {
            IsDisabled = false;
        }

        #endregion

        /// <summary>
        /// Holds the preparation delegate and predicate, a lock guarding the start of background
        /// runs, and the token source of the run in progress, which CancelPrepareCanExecuteAsync or
        /// a synchronous run discards.
        /// </summary>
        private sealed class AsyncDelegateCommand : DelegateCommand, IPrepareCanExecuteCommand
        {
            [NotNull]
            private readonly Predicate<object> canExecutePreparedPredicate;

            [NotNull]
            private readonly Func<object, CancellationToken, Task<bool>> prepareCanExecute;

            [NotNull]
            private readonly object syncLock;

            [CanBeNull]
            private CancellationTokenSource cancellationTokenSource;

            /// <summary>
            /// True while a preparation runs; CanExecuteOverride checks it to avoid starting
            /// another, and the finally block in PrepareCanExecuteCore resets it.
            /// </summary>
            private bool isPreparingCanExecute;

            #region CTOR

            public AsyncDelegateCommand([NotNull] string id, [NotNull] Action<object> execute, [NotNull] Func<object, bool> canExecute, [NotNull] Func<object, CancellationToken, Task<bool>> prepareCanExecute, [NotNull] Predicate<object> canExecutePreparedPredicate) 
                : base(id, execute, canExecute)
            {
                this.syncLock = new object();

                if (prepareCanExecute == null)
                {
                    throw new ArgumentNullException("prepareCanExecute");
                }

                if (canExecutePreparedPredicate == null)
                {
                    throw new ArgumentNullException("canExecutePreparedPredicate");
                }

                this.prepareCanExecute = prepareCanExecute;
                this.canExecutePreparedPredicate = canExecutePreparedPredicate;
            }

            #endregion

            #region PUBLIC - Methods

            /// <summary>
            /// Cancels the background run's token and drops the source; the run stops early only if
            /// the delegate's task honours the token.
            /// </summary>
            public void CancelPrepareCanExecuteAsync()
            {
                this.cancellationTokenSource?.Cancel();
                this.cancellationTokenSource?.Dispose();
                this.cancellationTokenSource = null;
            }
            
            public void PrepareCanExecute(object parameter)
            {
                this.PrepareCanExecuteCore(parameter, false);
            }

            public void PrepareCanExecuteAsync(object parameter)
            {
                this.PrepareCanExecuteCore(parameter, executeAsync: true);
            }

            #endregion

            protected override bool CanExecuteOverride(object parameter)
            {
                if (IsDisabled)
                {
                    // Not yet prepared: start a background preparation unless one is already
                    // running, and report false until it finishes and raises CanExecuteChanged.
                    if (this.canExecutePreparedPredicate(parameter) == false)
                    {
                        if (this.isPreparingCanExecute == false)
                        {
                            this.PrepareCanExecuteAsync(parameter);
                        }

                        return false;
                    }

                    // Prepared: the ordinary canExecute delegate decides.
                    return base.CanExecuteOverride(parameter);
                }

                return false;
            }

            /// <summary>
            /// Runs the preparation delegate either awaited (executeAsync true) or blocking the
            /// caller. Any exception, including cancellation, counts as false, and only a true
            /// result raises CanExecuteChanged. Being async void, it gives callers no task to
            /// observe.
            /// </summary>
            private async void PrepareCanExecuteCore(object parameter, bool executeAsync)
            {
                bool result;
                var cancellationToken = CancellationToken.None;

                if (executeAsync)
                {
                    // The lock makes check-and-set atomic so only one background run starts; a
                    // losing caller returns before the try, leaving the winner's flag and token
                    // source untouched.
                    lock (this.syncLock)
                    {
                        if (this.isPreparingCanExecute)
                        {
                            return;
                        }

                        this.isPreparingCanExecute = true;
                    }
                }

                try
                {
                    if (executeAsync)
                    {
                        this.cancellationTokenSource = new CancellationTokenSource();
                        cancellationToken = this.cancellationTokenSource.Token;
                    }
                    else
                    {
                        // A synchronous run cancels and discards any background run's token source
                        // and itself uses CancellationToken.None.
                        this.isPreparingCanExecute = true;
                        this.cancellationTokenSource?.Cancel();
                        this.cancellationTokenSource?.Dispose();
                        this.cancellationTokenSource = null;
                    }

                    Task<bool> prepareCanExecuteTask = this.prepareCanExecute(parameter, cancellationToken);
                    // Start requires an unstarted task; if the delegate returns one already
                    // running, Start throws and the catch turns that into false.
                    prepareCanExecuteTask.Start();

                    if (executeAsync)
                    {
                        result = await prepareCanExecuteTask;
                    }
                    else
                    {
                        // Blocks the calling thread until the task ends; a fault surfaces here as
                        // an exception and becomes false.
                        prepareCanExecuteTask.Wait();
                        result = prepareCanExecuteTask.Result;
                    }
                }
                catch
                {
                    result = false;
                }
                finally
                {
                    // Reset in every outcome so a later CanExecute query can start a fresh
                    // preparation.
                    this.isPreparingCanExecute = false;
                    this.cancellationTokenSource?.Dispose();
                    this.cancellationTokenSource = null;
                }

                // On false the command stays unexecutable; CanExecuteOverride starts another
                // preparation the next time it is queried while the predicate still fails.
                if (result)
                {
                    this.RaiseCanExecuteChanged();
                }
            }
        }
    }
}
