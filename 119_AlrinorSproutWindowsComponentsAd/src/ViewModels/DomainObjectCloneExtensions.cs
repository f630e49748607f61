namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Typed writable clones of settings objects, for the view models that edit copies of them.
    /// </summary>
    internal static class DomainObjectCloneExtensions
    {
        public static T CreateWritableClone<T>(this T domainObject) where T : class, IDomainObject
        {
            return (T)((IDomainObject)domainObject).CreateWritableClone();
        }
    }
}
