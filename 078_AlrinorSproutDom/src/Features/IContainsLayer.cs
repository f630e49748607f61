namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Defines a level-interface for features which have (or belong to) a layer on which they lie.
    /// </summary>
    public interface IContainsLayer {
        
        /// <summary>
        /// Gets a reference to the layer this feature is or belongs to if available.
        /// </summary>
        ILayer Layer { get; }
    }
}
