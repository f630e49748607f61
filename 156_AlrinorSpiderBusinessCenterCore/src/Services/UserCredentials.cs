namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// The calling user's id, name and privileges, as the permission manager hands them to the
    /// repositories.
    /// </summary>
    public class UserCredentials
    {
    }
}
