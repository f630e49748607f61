/*
 * Wraps a LexUser for data binding by copying its names and email into read-only fields at
 * construction and exposing them, plus the user itself, through getter-only properties.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using Caliburn.Micro;
    using Exchange.Services.ServiceInterface;

    /// <summary>
    /// VM for LexUsers.
    /// </summary>
    public class AlrinorExchangeUserViewModel : PropertyChangedBase
    {
        private readonly string email;

        private readonly string firstName;

        private readonly string lastName;

        private readonly LexUser lexUser;

        private readonly string userName;

        /// <summary>
        /// VM for LexUsers.
        /// </summary>
        public AlrinorExchangeUserViewModel(LexUser lexUser)
        {
            // If lexUser is null, it is stored here, but the next line then throws a
            // NullReferenceException.
            this.lexUser = lexUser;
            // The values are copied once, so these getters keep a snapshot, and no PropertyChanged
            // is raised for them.
            this.firstName = lexUser.FirstName;

            this.lastName = lexUser.LastName;
            this.userName = lexUser.Name;
            this.email = lexUser.Email;
        }

        public string Email
        {
            get
            {
                return this.email;
            }
        }

        public string FirstName
        {
            get
            {
                return this.firstName;
            }
        }

        public string LastName
        {
            get
            {
                return this.lastName;
            }
        }

        public LexUser LexUser
        {
            get
            {
                return this.lexUser;
            }
        }

        /// <summary>
        /// Backed by LexUser.Name, which has no matching property name.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
        }
    }
}
