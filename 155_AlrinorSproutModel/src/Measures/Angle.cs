namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// An angle, held in radians; it may or may not take negative values.
    /// </summary>
    public class Angle : MeasureBase
    {
        public Angle()
            : this(false)
        {
        }

        public Angle(bool canBeNegative)
        {
            this.CanBeNegative = canBeNegative;
        }

        public bool CanBeNegative { get; }
    }
}
