namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A point in time, shown in the given format.
    /// </summary>
    public sealed class DateTime : MeasureBase
    {
        public DateTime()
            : this(default(DateTimeFormat))
        {
        }

        public DateTime(DateTimeFormat format)
        {
            this.Format = format;
        }

        public DateTimeFormat Format { get; }
    }
}
