namespace Alrinor.Setup.Infinity.Mba.Tools
{
    using System;

    /// <summary>
    /// Type-to-factory registry used to hand the bootstrapper's services to the bundle and the
    /// view models.
    /// </summary>
    internal interface IoC
    {
        T Get<T>();

        T Get<T>(Type key);

        void Register<T>(Func<T> typeFactory);
    }
}
