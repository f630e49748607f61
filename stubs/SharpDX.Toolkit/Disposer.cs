// Stands in for the toolkit's Disposer helper: disposes a resource held in a field and clears the field.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    public static class Disposer
    {
        public static void RemoveAndDispose<T>(ref T resource) where T : class, IDisposable
        {
            var value = resource;
            resource = null;
            value?.Dispose();
        }
    }
}
