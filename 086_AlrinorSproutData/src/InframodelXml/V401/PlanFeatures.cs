/*
 * Declares a plain class with no members and no serialization attributes.
 */
namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class PlanFeatures
    {
    }
}
