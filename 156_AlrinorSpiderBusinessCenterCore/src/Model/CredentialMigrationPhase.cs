/*
 * Credential migration phases numbered 1 to 3, with zero reserved as Invalid.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum CredentialMigrationPhase
    {
        Invalid = 0,

        MigrationOutstanding = 1,

        MigrationInProgress = 2,

        MigrationFinished = 3,
    }
}
