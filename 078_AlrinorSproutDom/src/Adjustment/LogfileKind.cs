namespace Alrinor.Sprout.Dom.Adjustment

{
using System.Text;
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="LogfileKind"/>.
/// </summary>
public enum LogfileKind
{
        /// <summary>
        /// value="None"
        /// </summary>
        None = 0,

        /// <summary>
        /// value="Ascii"
        /// </summary>
        Ascii = 1,

        /// <summary>
        /// value="Xml"
        /// </summary>
        Xml = 2,

}

}
