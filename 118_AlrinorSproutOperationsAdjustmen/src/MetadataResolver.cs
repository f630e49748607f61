namespace Alrinor.Sprout.Operations.Adjustment
{
    /// <summary>
    /// Stands in for the obfuscator's type-token lookup of the original build, which this
    /// repository does not hold. Its callers only need a type of this assembly, so it answers
    /// with its own type's handle whatever the token.
    /// </summary>
    internal static class MetadataResolver
    {
        internal static System.RuntimeTypeHandle GetTypeHandle(int token)
        {
            return typeof(MetadataResolver).TypeHandle;
        }
    }
}
