namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A duration, shown in the given format.
    /// </summary>
    public sealed class TimeSpan : MeasureBase
    {
        public TimeSpan()
            : this(default(TimeSpanFormat))
        {
        }

        public TimeSpan(TimeSpanFormat format)
        {
            this.Format = format;
        }

        public TimeSpanFormat Format { get; }
    }
}
