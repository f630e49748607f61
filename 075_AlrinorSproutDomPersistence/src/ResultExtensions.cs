namespace Alrinor.Sprout.Dom.Persistence
{
    using System;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using Model;
    using NLog;
    using Sprout.Utility;

    /// <summary>
    /// Extensions for the <see cref="IResult"/>
    /// </summary>
    public static class ResultExtensions
    {
        #region Fields

        /// <summary>
        /// One shared logger for the class, used only for the timing messages around serialization.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the <see cref="Blob"/> from the <paramref name="operationUnit"/> of this <paramref name="result"/>.
        /// </summary>
        /// <param name="result">The <paramref name="result"/> holding the <paramref name="operationUnit"/> and and blob key.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> containing the blob.</param>
        /// <returns>The <see cref="Blob"/> referenced by the <paramref name="result"/>.</returns>
        public static Blob LoadResultBlob(this IResult result, ICatalogOperationUnit operationUnit)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            // Nothing here checks the blob key, so whatever LoadBlob does with an unset key or a
            // missing blob is what the caller gets.
            return operationUnit.LoadBlob(result.BlobKey);
        }

        /// <summary>
        /// Stores the <paramref name="resultData"/> as <see cref="Blob"/> to the <paramref name="operationUnit"/> of the <paramref name="result"/>.
        /// </summary>
        /// <typeparam name="T">Type of the <paramref name="resultData"/>. Must be a class that is serializable.</typeparam>
        /// <param name="result">The <paramref name="result"/> storing the <paramref name="resultData"/>.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> where the <see cref="Blob"/> will be stored in.</param>
        /// <param name="resultData">The <paramref name="resultData"/> that will be stored.</param>
        /// <exception cref="ArgumentNullException">The arguments must not be null.</exception>
        public static void StoreResult<T>(this IResult result, ICatalogOperationUnit operationUnit, T resultData) where T : class
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (resultData == null)
            {
                throw new ArgumentNullException("resultData");
            }

            // Serialization runs inside the timing wrapper, so its cost is logged at Info under
            // this message. Any serialization exception escapes before the key changes or anything
            // is stored.
            var blob = Diagnostics.ExecuteAndLogTime(() => new Blob(BinaryConverter.ToByteArray(resultData)), @"PERF: Serialize result", Logger, LogLevel.Info);

            // The key is assigned to the result before the blob is put, so if Put throws, the
            // result still holds a key whose blob was never stored.
            result.BlobKey = blob.GenerateAndUpdateId(operationUnit);

            operationUnit.Put(blob);
        }

        /// <summary>
        /// Tries to loads the <paramref name="resultData"/> stored in the <see cref="Blob"/> that is stored in the <paramref name="operationUnit"/> of the <paramref name="result"/>.
        /// </summary>
        /// <typeparam name="T">Type of the <paramref name="resultData"/>. Must be a class that is serializable.</typeparam>
        /// <param name="result">The <paramref name="result"/> referencing the <see cref="Blob"/> containing the <paramref name="resultData"/>.</param>
        /// <param name="operationUnit">The <paramref name="operationUnit"/> containing the <see cref="Blob"/>.</param>
        /// <param name="resultData">The <paramref name="resultData"/> indicating the <see cref="Blob"/> or null if not exists.</param>
        /// <exception cref="ArgumentNullException">The arguments must not be null.</exception>
        public static bool TryGetResult<T>(this IResult result, ICatalogOperationUnit operationUnit, out T resultData) where T : class
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            // Unlike StoreResult, this takes no data argument to check, and out parameters are
            // always assigned on every non-throwing path.
            var blob = operationUnit.LoadBlob(result.BlobKey);
            // A missing blob gives null without deserializing. A stored blob that deserializes to
            // null also yields false, so callers cannot tell "absent" from "stored but null".
            resultData = blob == null ? null : Diagnostics.ExecuteAndLogTime(() => BinaryConverter.FromByteArray<T>(blob.Value), @"PERF: Deserialized result", Logger, LogLevel.Info);

            // The return value depends only on whether resultData is non-null, not on whether a
            // blob was found.
            return resultData != null;
        }

        #endregion
    }
}
