/*
 * Lets a tool expose a changing set of named, typed values in a PropertyGrid. Parameter holds one
 * value with its read-only flag, category and description, and sorts the value into a
 * ParameterType from its runtime type when it is built. Parameters keeps these values in a
 * dictionary keyed by name and, as an ICustomTypeDescriptor, gives the grid one
 * ParameterDescriptor per entry. Each descriptor reads and writes straight through to its
 * Parameter and picks a converter from the value's current runtime type. Point3DConverter and
 * RgbaConverter turn points and colors into comma-separated text and back, and EnumParamConverter
 * shows enum names with spaces in place of underscores.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.UIFramework.Interface;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    //
    // Parameter
    //
    // Encapsulates a named parameter and metadata
    //
    class Parameter
    {
        private readonly string _ParameterName;
        private readonly ParameterType _ParameterType;
        private object _Value;
        private bool _ReadOnly;
        private string _Category;
        private string _Description;

        public string ParamName
        {
            get { return _ParameterName; }
        }
        
        public ParameterType ParamType
        {
            get { return _ParameterType; }
        }

        public object Value
        {
            get { return _Value; }
            set	{ _Value = value; }
        }

        public bool ReadOnly
        {
            get	{ return _ReadOnly; }
            set	{ _ReadOnly = value; }
        }
        
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Copies every field, so the copy keeps the name and type tag; Value copies the object
        /// reference, not the object it refers to.
        /// </summary>
        public Parameter(Parameter other)
        {
            _ParameterName = other._ParameterName;
            _ParameterType = other._ParameterType;
            _Value = other._Value;
            _ReadOnly = other._ReadOnly;
            _Category = other._Category;
            _Description = other._Description;
        }

        /// <summary>
        /// Sets the type tag from the runtime type of value, tested in this order. A float is
        /// grouped with double under Double, and a Vector3D is cast to a Point3D and tagged
        /// Point3D. Any other type, null included, throws ArgumentException, so only these kinds
        /// can become parameters.
        /// </summary>
        public Parameter(string name, object value)
        {
            _ParameterName = name;
            if (value is bool)
            {
                _ParameterType = ParameterType.Bool;
                _Value = (bool)value;
            }
            else if (value is int)
            {
                _ParameterType = ParameterType.Integer;
                _Value = (int)value;
            }
            else if (value is double)
            {
                _ParameterType = ParameterType.Double;
                _Value = (double)value;
            }
            else if (value is float)
            {
                _ParameterType = ParameterType.Double;
                _Value = (float)value;
            }
            else if (value is string)
            {
                _ParameterType = ParameterType.Text;
                _Value = (string)value;
            }
            else if (value is Enum)
            {
                _ParameterType = ParameterType.Enum;
                _Value = (Enum)value;
            }
            else if (value is Point3D)
            {
                _ParameterType = ParameterType.Point3D;
                _Value = (Point3D)value;
            }
            else if (value is Vector3D)
            {
                _ParameterType = ParameterType.Point3D;
                _Value = (Point3D)(Vector3D)value;
            }
            else if (value is CwRGBA)
            {
                _ParameterType = ParameterType.Color;
                _Value = (CwRGBA)value;
            }
            else
            {
                throw new ArgumentException();
            }
        }	
                
        /// <summary>
        /// The type check runs first, so an unsupported value throws before the category or
        /// description is stored.
        /// </summary>
        public Parameter(string name, object value, string category, string description) : this(name, value)
        {
            _Category = category;
            _Description = description;
        }
    }

    //
    // EnumParamConverter
    //
    class EnumParamConverter : EnumConverter
    {
        public EnumParamConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// For string output, the base enum name has each underscore replaced by a space, so a
        /// member Fit_To_View shows as Fit To View; other destination types pass through unchanged.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
                return ((String)base.ConvertTo(context, culture, value, destinationType)).Replace('_', ' ');
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Reverses ConvertTo by turning spaces back into underscores before the base parse, so the
        /// text shown in the grid maps back to the same member.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = (string)value;          
                return base.ConvertFrom(context, culture, str.Replace(' ', '_'));
            }
            else
                return base.ConvertFrom(context, culture, value);
        }
    }

    // 
    // Point3DConverter
    //
    class Point3DConverter : PointConverter
    {
        /// <summary>
        /// Returning false stops the grid from expanding the point into sub-properties, so the
        /// point is edited as one text value.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Together with the method above, this means edits go only through ConvertFrom and never
        /// rebuild the point from part values.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Point3D point = (Point3D)value;
                // Uses the invariant culture, so the point (1.5, 2, 0) always shows as 1.5,2,0
                // with a dot as the decimal mark, whatever culture the grid uses.
                return String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point.X, point.Y, point.Z);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override Object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            if (value is string)
            {
                // Splits on commas and parses each part with the invariant culture. Missing parts
                // default to 0 and parts after the third are ignored, so "1.5,2" gives (1.5, 2,
                // 0). A part that is not a number, including an empty string, makes double.Parse
                // throw FormatException.
                string[] values = (value as string).Split(',');
                double x = (values.Length >= 1) ? double.Parse(values[0], CultureInfo.InvariantCulture) : 0.0;
                double y = (values.Length >= 2) ? double.Parse(values[1], CultureInfo.InvariantCulture) : 0.0;
                double z = (values.Length >= 3) ? double.Parse(values[2], CultureInfo.InvariantCulture) : 0.0;
                return new Point3D(x, y, z);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }	

    // 
    // RgbaConverter
    //
    class RgbaConverter : System.Drawing.ColorConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only CwRGBA values are written as R,G,B text, without alpha; every other value goes
            // to the standard color converter.
            if (destinationType == typeof(string) && value is CwRGBA)
            {
                CwRGBA color = (CwRGBA)value;
                return string.Format("{0},{1},{2}", color.R, color.G, color.B);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Parses up to three comma-separated integers as red, green and blue, and each one
                // is 0 when absent, so "255,128" gives (255, 128, 0). The fourth constructor
                // argument is always 0.
                string[] values = (value as string).Split(',');
                byte r = (values.Length >= 1) ? (byte)int.Parse(values[0], CultureInfo.InvariantCulture) : (byte)0;
                byte g = (values.Length >= 2) ? (byte)int.Parse(values[1], CultureInfo.InvariantCulture) : (byte)0;
                byte b = (values.Length >= 3) ? (byte)int.Parse(values[2], CultureInfo.InvariantCulture) : (byte)0;
                return new CwRGBA(r, g, b, 0);
            }

            return base.ConvertFrom(context, culture, value);
        }
     }
    
     //
     // ParameterDescriptor
     //
     // Concrete implementation of PropertyDescriptor for use in custom
     // type descriptors
     //
     class ParameterDescriptor : PropertyDescriptor
     {
        private const string _DefaultCategory = "Data";
                
        private readonly Parameter _Property;

        /// <summary>
        /// The descriptor takes the parameter's name and keeps a reference to the Parameter, so
        /// grid reads and writes reach it directly.
        /// </summary>
        public ParameterDescriptor(Parameter parameter, Attribute[] attrs) : base(parameter.ParamName, attrs)
        {
            _Property = parameter;
        }

        public Parameter Property 
        {
            get { return _Property; }
        }

        public override bool CanResetValue(object component)
        {            
            return false;
        }

        public override Type ComponentType 
        {
            get { return null; }
        }

        public override object GetValue(object component)
        {
            return _Property.Value;
        }

        public override bool IsReadOnly
        {
            get { return _Property.ReadOnly; }
        }

        public override void ResetValue(object component)
        {
        }
        
        /// <summary>
        /// Returning false means the grid never shows the value as changed from a default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Stores the new value only when its runtime type is exactly the current value's type; any
        /// other value is dropped without an error. For example, an int parameter accepts a boxed
        /// int but ignores a boxed long. The converter chosen below parses grid text into that same
        /// type.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            Type type = value.GetType();
            if (type == PropertyType)
                _Property.Value = value;
        }

        public override Type PropertyType 
        {
            // Taken from the current value rather than from the ParameterType tag, so the grid
            // edits by the value's actual runtime type.
            get { return _Property.Value.GetType(); }
        }

        public override String Category
        {
            get { return (_Property.Category != null) ? _Property.Category : _DefaultCategory; }
        }

        public override String Description
        {
            get { return (_Property.Description != null) ? _Property.Description : base.Description; }
        }

        public override String DisplayName
        {
            get { return _Property.ParamName; }
        }

        public override TypeConverter Converter
        {
            get
            {
                // Chosen again on every access from the value's runtime type. Points, colors and
                // enums get the converters above, while bool, numbers and strings use the standard
                // converter for the property type.
                if (_Property.Value is Point3D)
                    return new Point3DConverter();
                else if (_Property.Value is CwRGBA)
                    return new RgbaConverter();
                else if (_Property.Value is Enum)
                    return new EnumParamConverter(_Property.Value.GetType());
                else
                    return base.Converter;
            }
        }
    }

     //
     // Parameters
     //
     // Dynamically exposes parameters as a PropertyDescriptor collection
     // for use with the Property Grid
     //
     class Parameters : ICustomTypeDescriptor
    {
        public Parameter this[string key]
        {
            get
            {
                // Returns null for an unknown name instead of throwing; ToolState.GetParameter
                // depends on this.
                if (_ParameterList.ContainsKey(key) == false)
                    return null;

                return _ParameterList[key];
            }
        }

        public void Add(Parameter parameter)
        {
            // Entries are keyed by name, so adding a parameter whose name already exists replaces
            // the earlier one.
            _ParameterList[parameter.ParamName] = parameter;
        }

        #region ICustomTypeDescriptor Members

        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public Object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Without attributes this reports the class's own reflected properties, not the
            // parameters. Only the overload that takes attributes lists the parameters.
            return TypeDescriptor.GetProperties(this, true);
        }

        public Object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returns this collection as the owner; the descriptors ignore the component argument
            // and use their own Parameter.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Builds new descriptors on each call over the stored Parameter objects, so edits made
            // through them change the parameters held here. The attributes are attached to every
            // descriptor, not used as a filter.
            List<PropertyDescriptor> props = new List<PropertyDescriptor>(_ParameterList.Count);

            foreach (KeyValuePair<string,Parameter> pair in _ParameterList)
			    props.Add(new ParameterDescriptor(pair.Value, attributes));

            return new PropertyDescriptorCollection(props.ToArray());
        }

        #endregion

        private readonly Dictionary<string,Parameter> _ParameterList = new Dictionary<string,Parameter>();
    }
}
