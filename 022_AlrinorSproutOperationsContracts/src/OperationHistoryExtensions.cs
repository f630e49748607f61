using System;

namespace Alrinor.Sprout.Operations.Contracts
{
    /// <summary>
    /// The short form of <see cref="IOperationHistory.Do(IOperation, Action{IOperation}, OperationNotificationOptions)"/> that callers
    /// use with only a completion callback: the callback is raised on every completion.
    /// </summary>
    public static class OperationHistoryExtensions
    {
        public static void Do(this IOperationHistory history, IOperation operation, Action<IOperation> notification)
        {
            history.Do(operation, notification, OperationNotificationOptions.Always);
        }
    }
}
