namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// Names the kind of quantity a property holds, so that it can be shown in the unit the user
    /// chose for that kind.
    /// </summary>
    public abstract class MeasureBase
    {
        public override string ToString()
        {
            return this.GetType().Name;
        }
    }
}
