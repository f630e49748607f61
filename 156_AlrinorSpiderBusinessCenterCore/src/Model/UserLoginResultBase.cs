/*
 * Common base type for login outcomes, which UserLoginResultOK and UserLoginResultWrong both
 * derive from.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public abstract class UserLoginResultBase
    {
    }
}
