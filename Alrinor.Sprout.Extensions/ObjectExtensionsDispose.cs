namespace Alrinor.Sprout.Extensions
{
    using System;

    /// <summary>
    /// Disposing objects that may or may not be disposable.
    /// </summary>
    public static class ObjectExtensionsDispose
    {
        /// <summary>
        /// Disposes the object if it is disposable.
        /// </summary>
        /// <returns><c>true</c> if the object was disposed.</returns>
        public static bool TryDispose(this object value)
        {
            var disposable = value as IDisposable;
            if (disposable == null)
            {
                return false;
            }

            disposable.Dispose();
            return true;
        }
    }
}
