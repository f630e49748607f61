namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Deep clone of one object graph through the default clone factory.
    /// </summary>
    public static class CloneFactoryExtensions
    {
        public static T Clone<T>(this T obj)
        {
            return CloneFactory.Default.Clone(new CloningContext(), obj);
        }
    }
}
