using System.Threading;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Branding work that must wait until the application has started waits on
    /// <see cref="WaitForCreate"/>; it is set once the application leaves start-up.
    /// </summary>
    public static class BrandingFactory
    {
        public static readonly ManualResetEvent WaitForCreate = new ManualResetEvent(false);
    }
}
