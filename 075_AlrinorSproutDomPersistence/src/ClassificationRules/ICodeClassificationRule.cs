namespace Alrinor.Sprout.Dom.Persistence.ClassificationRules
{
    using Alrinor.Sprout.Dom.Coding;
    
    /// <summary>
    /// The code classification rule.
    /// </summary>
    public interface ICodeClassificationRule
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Determines whether the specified code is compliant.
        /// </summary>
        bool IsCompliant(ICode code);
    }
}
