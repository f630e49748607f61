using System;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Holds the text to show when the prerequisite is not met, plus its severity level. Both are
    /// fixed after construction.
    /// </summary>
    public class DataPrerequisite
    {
        private string description;
        private DataPrerequisiteLevel level;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="description">The description text, if this prerequiste is not fulfilled.</param>
        /// <param name="level">The prerequisite level</param>
        public DataPrerequisite(string description, DataPrerequisiteLevel level)
        {
            // Both null and empty descriptions are rejected, so Description is never empty after
            // construction.
            if (string.IsNullOrEmpty(description)) throw new ArgumentNullException("description");
            this.Description = description;
            this.Level = level;
        }

        /// <summary>
        /// The description text, if this prerequiste is not fulfilled.
        /// </summary>
        public string Description
        {
            get { return description; }
            private set { description = value; }
        }

        /// <summary>
        /// The prerequisite level
        /// </summary>
        public DataPrerequisiteLevel Level
        {
            get { return level; } private set { level = value; }
        }



        /// <summary>
        /// Executes checks, if this prerequisite is fulfilled for the provided data context.
        /// </summary>
        /// <param name="datacontext"></param>
        /// <returns>True, if fulfilled, otherwise false.</returns>
        public virtual bool IsFulfilled(DataContext datacontext)
        {
            // The base prerequisite is never fulfilled; derived classes override this to run their
            // own checks against the data context.
            return false;
        }
    }
}
