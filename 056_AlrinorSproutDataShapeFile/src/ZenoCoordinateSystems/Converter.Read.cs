using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Alrinor.Sprout.Data.ShapeFile.ZenoCoordinateSystems
{
    internal static partial class Converter
    {
        /// <summary>
        /// The project file is not plain XML: the SpatialReference element and, if there is one,
        /// the DatumTransformationSet element are found by their tags inside its bytes. False when
        /// the file is missing or holds no readable spatial reference.
        /// </summary>
        private static bool TryGetSpatialReference(string fileName, out SpatialReference spatialReference, out DatumTransformationSet datumTransformationSet)
        {
            spatialReference = null;
            datumTransformationSet = null;
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return false;

            try
            {
                var bytes = File.ReadAllBytes(fileName);
                if (TryGetElement(bytes, "SpatialReference", out var spatialReferenceElement))
                    Deserialize(spatialReferenceElement, out spatialReference);

                if (TryGetElement(bytes, "DatumTransformationSet", out var datumTransformationSetElement))
                    Deserialize(datumTransformationSetElement, out datumTransformationSet);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }

            return spatialReference != null;
        }

        private static bool TryGetElement(byte[] bytes, string name, out XElement element)
        {
            element = null;
            var start = Indexof(bytes, Encoding.UTF8.GetBytes("<" + name));
            if (start < 0)
                return false;

            var endTag = Encoding.UTF8.GetBytes("</" + name + ">");
            var end = Indexof(bytes, endTag);
            if (end < start)
                return false;

            element = XElement.Parse(Encoding.UTF8.GetString(bytes, start, end + endTag.Length - start));
            return true;
        }

        /// <summary>
        /// The item of a choice list whose element name is the given one, or default when there is
        /// none.
        /// </summary>
        private static TItem ChoiceElement<TItem, T>(TItem[] items, T[] itemChoiceTypes, T itemType)
        {
            if (items == null || itemChoiceTypes == null)
                return default;

            for (var i = 0; i < items.Length && i < itemChoiceTypes.Length; i++)
            {
                if (EqualityComparer<T>.Default.Equals(itemChoiceTypes[i], itemType))
                    return items[i];
            }

            return default;
        }
    }
}
