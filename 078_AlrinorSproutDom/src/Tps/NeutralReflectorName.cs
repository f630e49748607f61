namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Is in fact the catch-all reflector type.
    /// </summary>
    public sealed class NeutralReflectorName : ReflectorName
    {
        /// <summary>
        /// Gets a value indicating whether this instance is neutral.
        /// </summary>
        /// <value><c>true</c> if this instance is neutral; otherwise, <c>false</c>.</value>
        public override bool IsNeutral
        {
            // Always true, which sets this name apart from the plain ReflectorName entries held in
            // Names.
            get { return true; }
        }
    }
}
