namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Users and User Groups relation
    /// </summary>
    public class UsersXUserGroups
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Gets or sets the user group id.
        /// </summary>
        public int UserGroupId { get; set; }

        /// <summary>
        /// Gets or sets the user group.
        /// </summary>
        public UserGroup UserGroup { get; set; }
    }
}
