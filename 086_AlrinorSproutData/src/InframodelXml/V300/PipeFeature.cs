/*
 * Feature subclass with no serialization attributes or members of its own.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class PipeFeature : InframodelAbstractFeatureType
    {
    }
}
