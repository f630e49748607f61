namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Capsulation for all objects having contours
    /// </summary>
    public interface IContainsContours {
        
        /// <summary>
        /// Gets the calculated contours
        /// </summary>
        System.Collections.Generic.List<IContour> Contours { get; }
    }
}
