/*
 * Exposes a MarginsU for XML; the parameterless form supplies fresh margins to read into.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.V1
{
    class MarginsSerializable : Serializable<MarginsU>
    {
        public MarginsSerializable(MarginsU margins)
            : base(margins)
        {
        }

        public MarginsSerializable()
            : this(new MarginsU())
        {
        }
    }
}
