/*
 * Describes one aggregate function for the expression engine and builds that description from a
 * type by reflection. FromType reads the type's AggregateFunctionAttribute and
 * AggregateFunctionParameterAttribute entries and falls back to the attributes' Default values. It
 * derives a name from the type name when none is given and fills in examples through
 * FunctionDefinitionFactory. Equals and GetHashCode compare instances by value, with null
 * descriptions treated as empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
	/// <summary>
	/// Represents aggregate function metadata.
	/// </summary>
    internal class AggregateFunctionInfo : IFunctionMetadata
	{
		public string Category
		{
			get;
			set;
		}

		public string Namespace
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}
		
		public string Description
		{
			get;
			set;
		}

		public Type Type
		{
			get;
			set;
		}

		public IFunctionArgumentMetadata[] Arguments
		{
			get;
			set;
		}

		public Type ReturnType
		{
			get;
			set;
		}

		public string[] Examples
		{
			get;
			set;
		}

		/// <summary>
		/// Specifies visibility of the aggregate in the expression editor.
		/// Value is true if the aggregate is visible in the Expression Editor; otherwise false.
		/// </summary>
		public bool IsVisible
		{
			get;
			set;
		}

		/// <summary>
		/// Two infos are equal when they share Type, Name and IsVisible and their descriptions
		/// match, with a null description counting as an empty one; Namespace, Category,
		/// ReturnType, arguments and examples are not compared.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj == this )
			{
				return true;
			}

			AggregateFunctionInfo other = obj as AggregateFunctionInfo;
            return other != null && 
				this.Type == other.Type && 
				this.Name == other.Name && 
				( this.Description ?? "" ) == ( other.Description ?? "" ) &&
				this.IsVisible == other.IsVisible;
		}

		public override int GetHashCode()
		{
			// Combines the parts using a seed of 17 that is multiplied by 23 before each part is
			// added; a null Namespace, Name or Description hashes as an empty string.
			int hash = 17;
			hash = hash * 23 + this.Type.GetHashCode();
			hash = hash * 23 + ( this.Namespace ?? "" ).GetHashCode();
			hash = hash * 23 + ( this.Name ?? "" ).GetHashCode();
			hash = hash * 23 + ( this.Description ?? "" ).GetHashCode();
			hash = hash * 23 + this.IsVisible.GetHashCode();

			return hash;
		}

        public static AggregateFunctionInfo FromType( Type type )
        {
            string funcName = AggregateFunctionAttribute.Default.Name;
            string funcDesc = AggregateFunctionAttribute.Default.Description;
            Type funcReturnType = AggregateFunctionAttribute.Default.ReturnType;
            bool funcVisibility = AggregateFunctionAttribute.Default.IsVisible;

            // Only the first AggregateFunctionAttribute found, inherited ones included, is read,
            // and an attribute equal to its Default leaves the default values in place.
            object[] attrs = type.GetCustomAttributes( typeof( AggregateFunctionAttribute ), true );
            
            if( attrs != null && attrs.Length > 0 )
            {
            	var attr = (AggregateFunctionAttribute)attrs[ 0 ];
            	if( !attr.IsDefaultAttribute() )
            	{
            		funcName = attr.Name ?? "";
					funcDesc = attr.Description ?? "";
					funcReturnType = attr.ReturnType;
					funcVisibility = attr.IsVisible;
				}
			}

            // An empty name, whether it comes from the default or from an attribute whose Name is
            // null or empty, falls back to the type name with a trailing "Aggregate" removed:
            // SumAggregate becomes Sum, while a type named exactly Aggregate keeps its name.
            if( string.IsNullOrEmpty( funcName ) )
            {
                funcName = type.Name;
                if( funcName.EndsWith( "Aggregate" ) && funcName != "Aggregate" )
                {
                    funcName = funcName.Substring( 0, funcName.Length - "Aggregate".Length );
                }
            }

            AggregateFunctionParameterAttribute[] argAttrs =
                (AggregateFunctionParameterAttribute[])type.GetCustomAttributes( typeof( AggregateFunctionParameterAttribute ), true );

            // Each parameter attribute becomes one argument, in the order reflection returns them;
            // a type without such attributes gets an empty argument array.
            var args = new List<FunctionArgumentMetadata>( argAttrs.Length ); // assume all method arguments are with attributes
            foreach( AggregateFunctionParameterAttribute argAttr in argAttrs )
            {
            	string argName = AggregateFunctionParameterAttribute.Default.Name;
                string argDesc = AggregateFunctionParameterAttribute.Default.Description;
                Type argPropType = AggregateFunctionParameterAttribute.Default.PropertyType;
            	if( !argAttr.IsDefaultAttribute() )
            	{
	            	argName = argAttr.Name ?? "";
					argDesc = argAttr.Description ?? "";
					argPropType = argAttr.PropertyType;
				}

            	var arg = new FunctionArgumentMetadata
				{
					Name = argName,
					Description = argDesc,
            		Type = argPropType
				};
            	args.Add( arg );
            }


			// Category is fixed to Aggregates and Namespace to an empty string for every aggregate
			// built here.
			var functionInfo = new AggregateFunctionInfo
			{
				Category ="Aggregates",
                Namespace = string.Empty,
				Name = funcName,
				Description = funcDesc,
				IsVisible = funcVisibility,
				Type = type,
				ReturnType = funcReturnType,
				Arguments = args.ToArray( ),
				Examples = FunctionDefinitionFactory.GetExamples( type )
			};
			return functionInfo;
		}
	}
}
