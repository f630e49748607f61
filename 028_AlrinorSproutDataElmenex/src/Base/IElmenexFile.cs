namespace Alrinor.Sprout.Data.Elmenex.Base
{
    using System;

    using Alrinor.Sprout.Dom.Data;

    /// <summary>
    /// IElmenexFile.
    /// </summary>
    internal interface IElmenexFile : IDisposable
    {
        #region Public Methods and Operators

        /// <summary>
        /// Imports the specified data context.
        /// </summary>
        /// <param name="dataContext">
        /// The data context.
        /// </param>
        /// <returns>
        /// The import result.
        /// </returns>
        ImportResult Import(DataContext dataContext);

        #endregion
    }
}
