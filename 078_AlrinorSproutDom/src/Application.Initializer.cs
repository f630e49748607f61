using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    public partial class Application
    {
        /// <summary>
        /// Sets the comparers that the class declares and reads but does not assign: equality and hash over
        /// DateTime, the identity of ApplicationEntity too.
        /// </summary>
        static Application()
        {
            EqualsBuilder = new EqualsBuilder<Application>().Include(a => a.DateTime).Compile();
            HashCodeBuilder = new HashCodeBuilder<Application>().Include(a => a.DateTime).Compile();
        }
    }
}
