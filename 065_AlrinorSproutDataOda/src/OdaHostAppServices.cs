/*
 * Teigha host application services that switch off the library's output on construction and
 * decline every password request for protected drawings.
 */
using Teigha.TD;

namespace Alrinor.Sprout.Data.Oda
{
    internal sealed class OdaHostAppServices : ExHostAppServices
    {
        public OdaHostAppServices()
        {
            this.disableOutput(true);
        }

        public override bool getPassword(string dwgName, bool isXref, ref string password)
        {
            password = string.Empty;

            return false;
        }
    }
}
