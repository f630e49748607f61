/*
 * Plain data classes that XmlSerializer maps to and from XML in the csw, ows, ogc and Dublin Core
 * namespaces named in their attributes. The classes hold no logic: each property reads or writes
 * its own private field, and the attributes set element names, namespaces, and whether a value is
 * an element, an attribute or text. The graph starts at CapabilitiesType, which carries a
 * Filter_Capabilities block. The OperationsMetadata type lists Operation entries, each reaching
 * HTTP Get and Post endpoints through DCP. Where several element names share one .NET type, an
 * Items array is paired with an ItemsElementName array that tells the serializer which name each
 * entry uses.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
	[global::System.Xml.Serialization.XmlRootAttribute("Capabilities", Namespace="http://www.opengis.net/cat/csw/2.0.2", IsNullable=false)]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	public class CapabilitiesType : CapabilitiesBaseType
	{
		
		/// <summary>
		/// The element is written in the ogc namespace even though the root Capabilities element is
		/// in the csw namespace. While the field is null, XmlSerializer writes no element for it.
		/// </summary>
		private Filter_Capabilities filter_CapabilitiesField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/ogc")]
		public Filter_Capabilities Filter_Capabilities {
			get {
				return filter_CapabilitiesField;
			}
			set {
				filter_CapabilitiesField = value;
			}
		}
    }

	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ows")]
	public class AddressType {
		/// <summary>
		/// The XmlElement attribute on this array makes each entry a separate DeliveryPoint element
		/// directly inside the address, with no wrapper element. A null or empty array writes no
		/// DeliveryPoint elements.
		/// </summary>
		private string[] deliveryPointField;
		/// <summary>
		/// Plain string properties have no attribute, so each is written as an element named after
		/// its property, in the ows namespace of the type. A null value leaves its element out.
		/// </summary>
		private string cityField;
		private string administrativeAreaField;
		private string postalCodeField;
		private string countryField;
		/// <summary>
		/// This array is flattened the same way as DeliveryPoint. For example, two addresses
		/// produce two sibling ElectronicMailAddress elements.
		/// </summary>
		private string[] electronicMailAddressField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("DeliveryPoint")]
		public string[] DeliveryPoint {
			get {
				return deliveryPointField;
			}
			set {
				deliveryPointField = value;
			}
		}
		
		/// <remarks />
		public string City {
			get {
				return cityField;
			}
			set {
				cityField = value;
			}
		}
		
		/// <remarks />
		public string AdministrativeArea {
			get {
				return administrativeAreaField;
			}
			set {
				administrativeAreaField = value;
			}
		}
		/// <remarks />
		public string PostalCode {
			get {
				return postalCodeField;
			}
			set {
				postalCodeField = value;
			}
		}
		
		/// <remarks />
		public string Country {
			get {
				return countryField;
			}
			set {
				countryField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("ElectronicMailAddress")]
		public string[] ElectronicMailAddress {
			get {
				return electronicMailAddressField;
			}
			set {
				electronicMailAddressField = value;
			}
		}
    }

	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ows")]
	public class OperationsMetadata
	{
		/// <summary>
		/// Each array entry becomes one repeated Operation element, read back in document order.
		/// </summary>
		private Operation[] operationField;
		/// <summary>
		/// Parameter and Constraint both use DomainType. Here they apply to the whole service,
		/// while the fields of the same names on Operation apply to that operation only.
		/// </summary>
		private DomainType[] parameterField;
		private DomainType[] constraintField;
		/// <summary>
		/// This field is typed object, so its shape is not fixed by this class. Code that reads it
		/// has to check the runtime type before using it.
		/// </summary>
		private object extendedCapabilitiesField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Operation")]
		public Operation[] Operation {
			get {
				return operationField;
			}
			set {
				operationField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Parameter")]
		public DomainType[] Parameter {
			get {
				return parameterField;
			}
			set {
				parameterField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Constraint")]
		public DomainType[] Constraint {
			get {
				return constraintField;
			}
			set {
				constraintField = value;
			}
		}
		/// <remarks />
		public object ExtendedCapabilities {
			get {
				return extendedCapabilitiesField;
			}
			set {
				extendedCapabilitiesField = value;
			}
		}
	}

	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ows")]
	public class Operation
	{
		
		/// <summary>
		/// Each entry becomes one DCP element, and each DCP wraps a single HTTP element.
		/// </summary>
		private DCP[] dCPField;
		
		private DomainType[] parameterField;
		
		private DomainType[] constraintField;
		
		private MetadataType[] metadataField;
		
		/// <summary>
		/// Because of XmlAttribute, this field is written as a name attribute on the Operation
		/// element, not as a child element. A null value leaves the attribute off.
		/// </summary>
		private string nameField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("DCP")]
		public DCP[] DCP {
			get {
				return dCPField;
			}
			set {
				dCPField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Parameter")]
		public DomainType[] Parameter {
			get {
				return parameterField;
			}
			set {
				parameterField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Constraint")]
		public DomainType[] Constraint {
			get {
				return constraintField;
			}
			set {
				constraintField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Metadata")]
		public MetadataType[] Metadata {
			get {
				return metadataField;
			}
			set {
				metadataField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
			get {
				return nameField;
			}
			set {
				nameField = value;
			}
		}
    }
	
	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ows")]
	public class DCP
	{
		
		/// <summary>
		/// This field holds at most one HTTP element. A null value writes an empty DCP element.
		/// </summary>
		private HTTP itemField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("HTTP")]
		public HTTP Item {
			get {
				return itemField;
			}
			set {
				itemField = value;
			}
		}
    }
	
	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ows")]
	public class HTTP
	{
		
		/// <summary>
		/// Get and Post entries share the type RequestMethodType, so the serializer cannot pick the
		/// element name from the type. It reads the name from ItemsElementName at the same index.
		/// For example, if Items holds entries a and b and ItemsElementName holds the values for
		/// Get and Post, the output is a Get element for a followed by a Post element for b. Both
		/// arrays must therefore have the same length and the same order.
		/// </summary>
		private RequestMethodType[] itemsField;
		
		/// <summary>
		/// XmlIgnore keeps this array out of the XML itself. It only steers the naming of Items,
		/// and on reading it is filled with the name each Items entry came from.
		/// </summary>
		private ItemsChoiceType14[] itemsElementNameField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("Get", typeof(RequestMethodType))]
		[global::System.Xml.Serialization.XmlElementAttribute("Post", typeof(RequestMethodType))]
		[global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
		public RequestMethodType[] Items {
			get {
				return itemsField;
			}
			set {
				itemsField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
		public ItemsChoiceType14[] ItemsElementName {
			get {
				return itemsElementNameField;
			}
			set {
				itemsElementNameField = value;
			}
		}
	}

    /// <remarks />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ogc")]
    public class Filter_Capabilities
    {
		
		/// <summary>
		/// This field and the scalar field below are written as child elements named after their
		/// properties, in the ogc namespace.
		/// </summary>
		private Spatial_CapabilitiesType spatial_CapabilitiesField;
		
		private Scalar_CapabilitiesType scalar_CapabilitiesField;
		
		/// <summary>
		/// XmlArrayItem makes this a wrapper element named Id_Capabilities. Each child is named by
		/// the runtime type of its entry: an FID instance writes FID and an EID instance writes
		/// EID. FID and EID have no members, so they mark only which identifier kind is supported.
		/// XmlSerializer rejects an entry of any other type when writing.
		/// </summary>
		private object[] id_CapabilitiesField;
		
		/// <remarks />
        public Spatial_CapabilitiesType Spatial_Capabilities {
            get {
                return spatial_CapabilitiesField;
            }
            set {
                spatial_CapabilitiesField = value;
            }
        }
		
		/// <remarks />
        public Scalar_CapabilitiesType Scalar_Capabilities {
            get {
                return scalar_CapabilitiesField;
            }
            set {
                scalar_CapabilitiesField = value;
            }
        }
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlArrayItemAttribute("FID", typeof(FID), IsNullable=false)]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("EID", typeof(EID), IsNullable=false)]
        public object[] Id_Capabilities {
            get {
                return id_CapabilitiesField;
            }
            set {
                id_CapabilitiesField = value;
            }
        }
    }

    /// <remarks />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ogc")]
    public class FID
    {
    }
	
	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opengis.net/ogc")]
	public class EID
	{
	}
	
	/// <remarks />
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ows")]
	public class ResponsiblePartyType
	{
		
		/// <summary>
		/// These three name fields are optional strings. A null field writes no element, so a party
		/// may be given only by organisation or only by position.
		/// </summary>
		private string individualNameField;
		
		private string organisationNameField;
		
		private string positionNameField;
		
		/// <summary>
		/// ContactType is a nested element, so contact details serialize as a child block inside
		/// the party element.
		/// </summary>
		private ContactType contactInfoField;
		
		/// <summary>
		/// The role is a CodeType1 element, not a plain string.
		/// </summary>
		private CodeType1 roleField;
		
		/// <remarks />
		public string IndividualName {
			get {
				return individualNameField;
			}
			set {
				individualNameField = value;
			}
		}
		
		/// <remarks />
		public string OrganisationName {
			get {
				return organisationNameField;
			}
			set {
				organisationNameField = value;
			}
		}
		
		/// <remarks />
		public string PositionName {
			get {
				return positionNameField;
			}
			set {
				positionNameField = value;
			}
		}
		
		/// <remarks />
		public ContactType ContactInfo {
			get {
				return contactInfoField;
			}
			set {
				contactInfoField = value;
			}
		}
		
		/// <remarks />
		public CodeType1 Role {
			get {
				return roleField;
			}
			set {
				roleField = value;
			}
		}
    }

    /// <remarks />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://purl.org/dc/elements/1.1/")]
    public class elementContainer
    {
		
		/// <summary>
		/// All sixteen element names listed on Items map to SimpleLiteral, so the element name is
		/// taken from the parallel ItemsElementName array. For example, writing a title and then a
		/// creator needs Items with two literals and ItemsElementName with the title and creator
		/// values, in that order. On reading, both arrays fill in document order, so repeated names
		/// such as two subject elements keep their positions.
		/// </summary>
		private SimpleLiteral[] itemsField;
		
		/// <summary>
		/// This array is ignored as XML content and serves only as the choice identifier for Items.
		/// A length that differs from Items breaks the name lookup for the unmatched positions.
		/// </summary>
		private ItemsChoiceType13[] itemsElementNameField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlElementAttribute("contributor", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("coverage", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("creator", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("date", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("description", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("format", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("identifier", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("language", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("publisher", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("relation", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("rights", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("source", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("subject", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("title", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("type", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlElementAttribute("DC-element", typeof(SimpleLiteral))]
		[global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
		public SimpleLiteral[] Items {
			get {
				return itemsField;
			}
			set {
				itemsField = value;
			}
		}
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
		public ItemsChoiceType13[] ItemsElementName {
			get {
				return itemsElementNameField;
			}
			set {
				itemsElementNameField = value;
			}
		}
    }
    /// <remarks />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://purl.org/dc/elements/1.1/")]
    public class SimpleLiteral
    {
		
		/// <summary>
		/// With XmlText, the array holds the character content of the element, not child elements.
		/// When writing, the entries are emitted back to back with no separator, so an array of two
		/// strings produces the two strings joined directly together.
		/// </summary>
		private string[] textField;
		
		/// <remarks />
		[global::System.Xml.Serialization.XmlTextAttribute()]
		public string[] Text {
			// The getter returns the stored array itself, so a caller that changes its entries
			// changes what is serialized.
			get {
				return textField;
			}
			set {
				textField = value;
			}
		}
    }
}
