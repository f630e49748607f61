using System.Collections.Generic;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
    internal sealed partial class DbaseFileHeader
    {
        /// <summary>
        /// One code attribute per table column, named after the column and typed from its dBase
        /// type: integers as Int, decimals as Real, dates as Date, everything else as Text.
        /// </summary>
        internal IEnumerable<ICodeAttribute> CreateCodeAttributes()
        {
            if (Fields == null)
                return null;

            var codeAttributes = new List<ICodeAttribute>(Fields.Length);
            foreach (var field in Fields)
                codeAttributes.Add(new CodeAttribute(field.Name, ToCodeAttributeType(field)));

            return codeAttributes;
        }

        private static CodeAttributeType ToCodeAttributeType(DbaseFieldDescriptor field)
        {
            switch (field.DbaseType)
            {
                case 'I':
                    return CodeAttributeType.Int;
                case 'F':
                    return CodeAttributeType.Real;
                case 'N':
                    return field.DecimalCount == 0 ? CodeAttributeType.Int : CodeAttributeType.Real;
                case 'D':
                    return CodeAttributeType.Date;
                default:
                    return CodeAttributeType.Text;
            }
        }
    }
}
