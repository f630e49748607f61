namespace Alrinor.Sprout.Data
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Data.Properties;

    /// <summary>
    /// Providing data prerequisite for the DataContext.Master transformation set. Typically used by an IDataExport.
    /// </summary>
    public sealed class MasterTransformationSetDataPrerequisite : DataPrerequisite
    {
        public MasterTransformationSetDataPrerequisite()
            : base(Resources.DataPrerequisite_MasterTransformationSet, DataPrerequisiteLevel.Error)
        {
        }

        /// <summary>
        /// Checks if the prerequisite is fulfilled
        /// </summary>
        /// <param name="datacontext">The data context</param>
        /// <returns>True if transformation set loaded or no transformation sets exist.</returns>
        public override bool IsFulfilled(DataContext datacontext)
        {
            if (datacontext == null)
            {
                throw new ArgumentNullException(nameof(datacontext));
            }

            var provider = datacontext.TransformationSetProvider;
            // Without a provider it cannot be known whether transformation sets exist, so the
            // prerequisite fails.
            if (provider == null)
            {
                return false;
            }

            // With no transformation sets at all there is nothing to choose as master, so the
            // check passes.
            if (!provider.TransformationSets.Any())
            {
                return true;
            }

            return provider.Master != null;
        }
    }
}
