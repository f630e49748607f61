namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    /// How the ProjectWise service signs in: through the federated identity service (IMS) or with ProjectWise credentials.
    /// </summary>
    public enum BentleyAuthenticationMethod
    {
        BentleyIMS,
        ProjectWise
    }
}
