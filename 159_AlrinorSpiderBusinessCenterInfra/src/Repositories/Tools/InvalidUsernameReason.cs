namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools
{
    /// <summary>
    /// Why a user name was refused.
    /// </summary>
    public enum InvalidUsernameReason
    {
        AlreadyTaken
    }
}
