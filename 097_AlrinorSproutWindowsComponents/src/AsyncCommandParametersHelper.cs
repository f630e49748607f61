/*
 * Decides whether an async command can run by resolving a query cache from a command-parameter
 * object or a document context and handing it to caller-supplied predicates. TryGetQueryCache is
 * the shared step and yields a cache only when a perspective exists and is not disposed.
 * IsCanExecutePrepared runs synchronously and needs every predicate to pass, while
 * PrepareCanExecute builds an unstarted task that passes if any predicate does.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Some helper methods for async/await parameter validation in AsyncCommands
    /// </summary>
    public abstract class AsyncCommandParametersHelper
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger? Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Checks if the IDocumentContext based on the object has all the collections loaded for the given callbacks
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="collectionsLoadedCallbacks"></param>
        /// <returns></returns>
        public static bool IsCanExecutePrepared(object obj, params Func<IQueryCache, bool>[] collectionsLoadedCallbacks)
        {
            if (!TryGetQueryCache(obj, out var queryCache))
            {
                // With no usable cache (an unsupported object, or a missing or disposed
                // perspective), the check passes. PrepareCanExecute returns false in the same
                // case.
                return true;
            }

            // Stops at the first predicate that returns false. With no predicates the result is
            // true.
            for (var i = 0; i < collectionsLoadedCallbacks.Length; i++)
            {
                if (!collectionsLoadedCallbacks[i](queryCache!))
                {
                    return false;
                }
            }
                
            return true;
        }

        /// <summary>
        /// Prepares a CanExecute command for the given object and cancellation request within an async/await pattern
        /// <para/>
        /// <em>IMPORTANT: Don't forget to call the <see cref="Task.Start()"/> method on the returned <see cref="Task{Result}"/>.</em>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="collectionsLoadedCallbacks"></param>
        /// <returns></returns>
        public static Task<bool> PrepareCanExecute(object obj, CancellationToken cancellationToken, params Func<IQueryCache, bool>[] collectionsLoadedCallbacks)
        {
            // The task is created but not started. Because the token is also passed to the
            // constructor, a token cancelled before the start cancels the task instead of running
            // the delegate.
            return new Task<bool>(() =>
            {
                try
                {
                    if (!TryGetQueryCache(obj, out var queryCache))
                    {
                        return false;
                    }

                    // Results are ORed, so predicates returning false, true, false give true. With
                    // no predicates it stays false.
                    var result = false;
                    for (var i = 0; i < collectionsLoadedCallbacks.Length; i++)
                    {
                        // Cancellation between predicates returns what has been gathered so far
                        // instead of throwing.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return result;
                        }
                
                        result |= collectionsLoadedCallbacks[i](queryCache!);
                    }
                
                    return result;
                }
                catch (ObjectDisposedException)
                {
                    // Disposal while the predicates run is read as not executable.
                    return false;
                }

            }, cancellationToken);
        }

        private static bool TryGetQueryCache(object obj, out IQueryCache? queryCache)
        {
            try
            {
                queryCache = null;
                var commandParameters = obj as BaseCommandParameters;
                if (commandParameters != null)
                {
                    var perspective = commandParameters.DocumentContext?.Perspective;
                    if (perspective != null && !perspective.IsDisposed)
                    {
                        queryCache = commandParameters.DocumentContext?.QueryCache;
                    }
                }

                // This runs even after a BaseCommandParameters match, so an object of both kinds
                // ends with this cache.
                var documentContext = obj as IDocumentContext;
                if (documentContext != null)
                {
                    var perspective = documentContext.Perspective;
                    if (perspective != null && !perspective.IsDisposed)
                    {
                        queryCache = documentContext.QueryCache;
                    }
                }

                return queryCache != null;
            }
            catch (ObjectDisposedException ex)
            {
                // Disposal is logged as a warning and treated like a missing cache.
                Logger?.Warn(ex, "Cannot get parameter document");
                queryCache = null;
                return false;
            }
        }
    }
}
