/*
 * Keys for session entries: nameof makes each value equal to its constant's name, so renaming a
 * constant also changes the stored key.
 */
namespace Alrinor.Sprout.Service.WebApi.Services
{
    internal static class SessionKeys
    {
        public const string License = nameof(License);
        public const string Nonce = nameof(Nonce);
        public const string NonceExpiration = nameof(NonceExpiration);
        public const string PublicKey = nameof(PublicKey);
        public const string SessionKey = nameof(SessionKey);
    }
}
