namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Marks a type whose instances are constant; a value of such a type is refused where a
    /// writable value is needed.
    /// </summary>
    public interface IConstant
    {
    }
}
