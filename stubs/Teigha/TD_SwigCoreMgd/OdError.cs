// Stand-in for OdError from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public class OdError : System.Exception
    {
        private readonly OdResult result;

        public OdError(OdResult result, string message)
            : base(message)
        {
            this.result = result;
        }

        public OdResult code()
        {
            return this.result;
        }
    }
}
