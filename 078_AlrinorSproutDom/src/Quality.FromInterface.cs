/*
 * Copy constructor: it first runs the parameterless constructor, then overwrites MeanError and the
 * six Q values from other; a null other throws NullReferenceException on the first read.
 */
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// A writable copy of any quality.
    /// </summary>
    public sealed partial class Quality
    {
        public Quality(IQuality other)
            : this()
        {
            this.MeanError = other.MeanError;
            this.Q11 = other.Q11;
            this.Q12 = other.Q12;
            this.Q13 = other.Q13;
            this.Q22 = other.Q22;
            this.Q23 = other.Q23;
            this.Q33 = other.Q33;
        }
    }
}
