using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Coding
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(CodeInstanceMetadata))]
    public sealed partial class CodeInstance : DomainObject, ICodeInstance, IMetadataProvider, IEquatable<ICodeInstance>, IEquatable<CodeInstance>
    {
        public CodeInstance()
        {
        }

        public string CodeId
        {
            get { return this.codeId; }
            set
            {
                this.ThrowIfReadOnly();

                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);

                this.codeId = value;
            }
        }

        public IDataSource DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.ThrowIfReadOnly();

                this.dataSource = value;
            }
        }

        public IDictionary<string, object> Attributes
        {
            get { return this.attributes; }
            set
            {
                this.ThrowIfReadOnly();

                this.attributes = value;
            }
        }

        public bool Equals(CodeInstance other)
        {
            if (other is null)
            {
                return false;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CodeInstance);
        }

        /// <summary>
        /// Equalses the specified other to provide interface support for ICodeInstance
        /// </summary>
        /// <param name="other">The other.</param>
        public bool Equals(ICodeInstance other)
        {
            return CodeInstanceMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public CodeInstance AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        public CodeInstance AsConstant()
        {
            this.MakeConstant();
               
            return this;
        }

        public CodeInstance CreateWritableClone()
        {
            return new CodeInstance(this);
        }

        public CodeInstance(string codeId): this()
        {
                
            if (string.IsNullOrEmpty(codeId))
            {
                throw new ArgumentNullException("codeId");
            }
            this.CodeId = codeId;
        }

        public CodeInstance(string codeId, IDataSource dataSource): this()
        {
                
            if (string.IsNullOrEmpty(codeId))
            {
                throw new ArgumentNullException("codeId");
            }
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            this.CodeId = codeId;
            this.DataSource = dataSource;
        }

        private static EqualsBuilder<CodeInstance> EqualsBuilder = SproutDataEqualityModel.CreateEqualsBuilder<CodeInstance>();
        private static HashCodeBuilder<CodeInstance> HashCodeBuilder = SproutDataEqualityModel.CreateHashCodeBuilder<CodeInstance>();

        [DataMember(Name = "cid")]
        private string codeId;
        [DataMember(Name = "DS")]
        private IDataSource dataSource;
        [DataMember(Name = "a")]
        private IDictionary<string, object> attributes;

        #region Validation

        public static bool AreAttributesValid(ICode code, ICodeInstance codeInstance)
        {
            if (code == null)
            {
                throw new ArgumentNullException("code");
            }
            if (codeInstance == null)
            {
                throw new ArgumentNullException("codeInstance");
            }

            if (code.Attributes == null || code.Attributes.Count == 0)
            {
                return true; // No attributes to validate
            }

            using var enumerator = code.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ICodeAttribute attr = enumerator.Current;
                    
                if (!codeInstance.TryGetAttributeValue(attr, out var value))
                {
                    return false;
                }

                // Validate value type
                if (attr.AttributeType == CodeAttributeType.Cardinal && value != null && !(value is int || value is long))
                {
                    return false;
                }

                if (attr.AttributeType == CodeAttributeType.Real && value != null && !(value is double))
                {
                    return false;
                }

                if (attr.AttributeType == CodeAttributeType.Text && value != null && !(value is string))
                {
                    return false;
                }

                // Validate based on value region
                if (attr.ValueRegion == CodeAttributeRegion.Range)
                {
                    if (attr.AttributeType == CodeAttributeType.Cardinal)
                    {
                        if (value != null && Convert.ToInt64(value) < Convert.ToInt64(attr.RangeFrom))
                        {
                            return false;
                        }
                        if (value != null && Convert.ToInt64(value) > Convert.ToInt64(attr.RangeTo))
                        {
                            return false;
                        }
                    }
                    else if (attr.AttributeType == CodeAttributeType.Real)
                    {
                        if (value != null && (double)value < (double)attr.RangeFrom)
                        {
                            return false;
                        }
                        if (value != null && !((double)value <= (double)attr.RangeTo))
                        {
                            return false;
                        }
                    }
                }

                if (attr.ValueRegion == CodeAttributeRegion.Choicelist)
                {
                    if (IsAttributeValueDefined(value) && !attr.Choicelist.Contains(value))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Prunning and Default Value Application

        // Remove any attributes in CodeInstance.Attributes not defined in ICode.Attributes
        public static void PruneAttributes(ICode code, ICodeInstance codeInstance, IDictionary<string, object> looseCodes)
        {
            if (codeInstance?.Attributes == null || codeInstance.Attributes.Count == 0)
            {
                return;
            }

            if (code?.Attributes == null || code.Attributes.Count == 0)
            {
                codeInstance.Attributes.Clear();
                return;
            }

            var definedKeys = code.Attributes.ToDictionary(a => a.Name, a => a, StringComparer.OrdinalIgnoreCase);
            foreach (var kv in codeInstance.Attributes.ToList())
            {
                if (!definedKeys.ContainsKey(kv.Key))
                {
                    codeInstance.Attributes.Remove(kv.Key);
                }
            }
        }

        // Apply default values for fixed attributes
        public static void ApplyFixedAttributes(ICode code, ICodeInstance codeInstance)
        {         
            using var enumerator = code.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ICodeAttribute attr = enumerator.Current;
                if (attr.AttributeKind == CodeAttributeKind.Fixed)
                {
                    if (codeInstance.Attributes == null)
                    {
                        codeInstance.Attributes = new Dictionary<string, object>();
                    }

                    codeInstance.Attributes[attr.Name] = attr.DefaultValue; // Apply default
                }
            }
        }

        // Determine if an attribute value is defined (not null or NaN)
        public static bool IsAttributeValueDefined(object attributeValue)
        {
            if (attributeValue == null)
            {
                return false;
            }

            if (attributeValue is double doubleVal)
            {
                if (double.IsNaN(doubleVal))
                {
                    return false;
                }
            }
            else if (attributeValue is float floatVal)
            {
                if (float.IsNaN(floatVal))
                {
                    return false;
                }
            }
            else if (object.Equals(attributeValue, string.Empty))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a specific Attribute value or null if the value does not exist
        /// </summary>
        public static string GetAttributeValue(string attributeName, ICode code, ICodeInstance codeInstance)
        {
            ICodeAttribute codeAttribute;
            object          value;
            if (codeInstance.Attributes == null)
            {
                return null;
            }

            if (!codeInstance.Attributes.TryGetValue(attributeName, out value))
            {
                return null;
            }

            if (!IsAttributeValueDefined(value))
            {
                return null;
            }

            if (code == null)
            {
                return value.ToString();
            }
            codeAttribute = code.Attributes.FirstOrDefault(a => string.Equals(a.Name, attributeName));

            if (codeAttribute == null)
            {
                return value.ToString();
            }

            if (codeAttribute.ValueRegion == CodeAttributeRegion.Choicelist)
            {
                if (codeAttribute.AttributeType == CodeAttributeType.Real && value is double)
                {
                    double typedValue = (double) value;
                    object match = codeAttribute.Choicelist.FirstOrDefault(c => MathPrecision.AlmostEqualInDecimalPlacesNaNAware(typedValue, (double) c, 6));
                    if (match != null)
                    {
                        value = (double) match;
                    }
                }
            }

            return value.ToString();
        }

        /// <summary>
        /// Returns a specific numerical attribute value or NaN
        /// </summary>
        public static double GetNumericAttributeValue(string attributeName, ICode code, ICodeInstance codeInstance)
        {
            if (codeInstance.Attributes == null)
            {
                return double.NaN;
            }

            if (!codeInstance.Attributes.TryGetValue(attributeName, out var value))
            {
                return double.NaN;
            }

            if (IsAttributeValueDefined(value) == false)
            {
                return double.NaN;
            }

            if (value is not IConvertible convertible)
            {
                return double.NaN;
            }

            return convertible.ToDouble(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
