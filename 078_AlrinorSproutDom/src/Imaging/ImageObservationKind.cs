namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Undefined is zero, so a new observation starts as Undefined until its origin is set.
    /// UserInitialized, UserEntered and Automatic are implicitly 1, 2 and 3, so their order must
    /// stay fixed.
    /// </summary>
    public enum ImageObservationKind
    {
        /// <summary>
        /// Undefined ImageObservationKind.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// User initialized observation. Most observations are user initialized.
        /// </summary>
        /// <remarks>
        /// Most observations are user initialized. The user defines positions on different images that belong to the same object on the ground. This establishes observations.
        /// </remarks>
        UserInitialized,

        /// <summary>
        /// User entered ImageObservation.
        /// </summary>
        /// <remarks>
        /// This ImageObservationKind value is used like, for example, ground control obtained by a field survey.
        /// </remarks>
        UserEntered,

        /// <summary>
        /// Automatic ImageObservation observation.
        /// </summary>
        Automatic,
    }
}
