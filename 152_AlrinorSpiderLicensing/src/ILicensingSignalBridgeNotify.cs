namespace Alrinor.Spider.Licensing
{
    /// <summary>
    /// The grace-period signals that the native signal bridge passes to the gate.
    /// </summary>
    public interface ILicensingSignalBridgeNotify
    {
        void OnGracePeriodEntered();
        void OnGracePeriodElapsed();
        void OnGracePeriodReset();
        void OnGracePeriodRecovered();
    }
}
