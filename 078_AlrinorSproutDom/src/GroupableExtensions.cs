/*
 * Tests an IGroupable for user-entered data through its DataSource; a null groupable or source
 * yields false.
 */
namespace Alrinor.Sprout.Dom
{
    public static class GroupableExtensions
    {
        public static bool IsUserEntered(this IGroupable groupable)
        {
            if (groupable == null)
            {
                return false;
            }

            return groupable.DataSource.IsUserEntered();
        }
    }
}
