/*
 * Plain settings holder with one settable string property, SecurityTokenKey.
 */
namespace Alrinor.Sprout.Service.WebApi.Configuration
{
    public sealed class AccountConfiguration
    {
        public string SecurityTokenKey { get; set; }
    }
}
