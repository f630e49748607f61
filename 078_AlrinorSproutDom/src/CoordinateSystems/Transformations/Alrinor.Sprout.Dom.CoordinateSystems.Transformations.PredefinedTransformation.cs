/*
 * Describes one predefined transformation for XmlSerializer: a neutralName element first, then any
 * number of name elements, then one transformation element whose tag decides the type stored in
 * Item. AllNames is not serialized. On first read it joins Names and NeutralName into one array
 * and caches it, with the neutral name always last.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System.Linq;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Hint for the system, since a system can not simply always invert a transformation.
    /// As of now any path through the transformation tree is accepted as valid path.
    /// </summary>
    public sealed class PredefinedTransformation
    {
        
        /// <summary>
        /// Cache behind AllNames. It is null until the first read and is never reset, so setting
        /// Names or NeutralName after that read leaves AllNames showing the earlier names.
        /// </summary>
        private TransformationName[] allNames;

        private object itemField;

        private TransformationName[] namesField;

        private NeutralTransformationName neutralNameField;

        [XmlIgnore()]
        public Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationName[] AllNames
        {
            // Example: with Names holding A and B and NeutralName N, the first read builds [A, B,
            // N]. With Names null it builds [N]. If NeutralName is null, the array still ends with
            // a null slot.
            get
            {
                if (this.allNames != null)
                {
                    return this.allNames;
                }
                if (this.Names != null)
                {
                    this.allNames = this.Names.Concat(new NeutralTransformationName[] {
                                this.NeutralName}).ToArray();
                }
                else
                {
                    this.allNames = new TransformationName[] {
                            this.NeutralName};
                }
                return this.allNames;
            }
        }

        /// <summary>
        /// These six tags share Order 3 as a choice. On reading, the tag fixes which type is
        /// created into Item. On writing, the runtime type of Item picks the tag, so Item must hold
        /// one of these six types for serialization to succeed.
        /// </summary>
        [XmlElement("twostepTransformation", typeof(TwostepTransformation), Order=3)]
        [XmlElement("onestepTransformation", typeof(OnestepTransformation), Order=3)]
        [XmlElement("helmert3DTransformation", typeof(Helmert3DTransformation), Order=3)]
        [XmlElement("approx1DTransformation", typeof(Approx1DTransformation), Order=3)]
        [XmlElement("hybrid3DTransformation", typeof(Hybrid3DTransformation), Order=3)]
        [XmlElement("helmert2DTransformation", typeof(Helmert2DTransformation), Order=3)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlElement("name", Order=2)]
        public TransformationName[] Names
        {
            get
            {
                return this.namesField;
            }
            set
            {
                this.namesField = value;
            }
        }

        [XmlElement("neutralName", Order=1)]
        public NeutralTransformationName NeutralName
        {
            get
            {
                return this.neutralNameField;
            }
            set
            {
                this.neutralNameField = value;
            }
        }
    }
}
