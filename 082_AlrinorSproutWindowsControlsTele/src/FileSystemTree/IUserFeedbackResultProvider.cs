/*
 * Returns a UserFeedbackResult for caller-supplied parameters of any type.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	public interface IUserFeedbackResultProvider
	{
		UserFeedbackResult GetUserFeedbackResult(object parameters);
	}
}
