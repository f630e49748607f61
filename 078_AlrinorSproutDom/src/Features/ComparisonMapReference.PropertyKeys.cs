namespace Alrinor.Sprout.Dom.Features
{
    public sealed partial class ComparisonMapReference
    {
        /// <summary>
        /// The keys in Properties under which the reference's defining points are stored.
        /// </summary>
        public const string PropertyKeyFirstPoint = "FirstPoint";

        public const string PropertyKeySecondPoint = "SecondPoint";

        public const string PropertyKeyThirdPoint = "ThirdPoint";
    }
}
