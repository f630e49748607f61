// Stand-in for ExHostAppServices from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    /// <summary>
    /// Host services of the engine. Output can be switched off; a password is never known. Opening or
    /// creating a drawing database is refused, because there is no engine.
    /// </summary>
    public class ExHostAppServices : OdDbHostAppServices
    {
        public bool OutputDisabled { get; private set; }

        public void disableOutput(bool disable)
        {
            this.OutputDisabled = disable;
        }

        public virtual bool getPassword(string dwgName, bool isXref, ref string password)
        {
            return false;
        }

        public OdDbDatabase readFile(string fileName, bool allowCPConversion, bool partialLoad)
        {
            throw Engine.Missing();
        }

        public OdDbDatabase createDatabase(bool defaultDrawing, MeasurementValue measurement)
        {
            throw Engine.Missing();
        }

        public string getErrorDescription(uint code)
        {
            return "ODA error " + code;
        }
    }
}
