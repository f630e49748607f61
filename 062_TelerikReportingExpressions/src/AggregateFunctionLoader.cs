/*
 * Scans assemblies for concrete classes that implement IAggregateFunction and appends an
 * AggregateFunctionInfo for each one to a list, which the caller may supply and share. The
 * LoadFrom overloads chain from a set of assemblies to a single assembly to its types, and each
 * returns the loader so calls can be chained. Each assembly is processed at most once per loader,
 * and failures are written to the trace instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Telerik.Reporting.Expressions
{
	internal class AggregateFunctionLoader
	{
		/// <summary>
		/// Assemblies whose full name starts with one of these prefixes are skipped without their
		/// types being scanned.
		/// </summary>
		static readonly string[] internalAssemblies = new string[] {
			"System.", 
			"Microsoft.",
			"mscorlib"
		};

		readonly List<Assembly> processedAssemblies = new List<Assembly>();

		readonly List<AggregateFunctionInfo> aggregates;

		public AggregateFunctionLoader( List<AggregateFunctionInfo> aggregates )
		{
			this.aggregates = aggregates;
		}

		public AggregateFunctionLoader()
			: this( new List<AggregateFunctionInfo>() )
		{
		}

		public AggregateFunctionLoader LoadFrom( IEnumerable<Assembly> assemblies )
		{
			if( assemblies == null )
				throw new ArgumentNullException( "assemblies" );

			foreach( Assembly asm in assemblies )
			{
				LoadFrom( asm );
			}

			return this;
		}

		public AggregateFunctionLoader LoadFrom( Assembly asm )
		{
			if( null == asm )
				throw new ArgumentNullException( "asm" );

			if( processedAssemblies.Contains( asm ) == false )
			{
				processedAssemblies.Add( asm );

				try
				{
					if( !IsInternalAssembly( asm ) )
					{
						Type[] types = null;

						try
						{
							// When some types fail to load, the exception's partial Types array is
							// used instead; its failed entries are null, and TryLoadAggregate
							// skips those.
							types = asm.GetTypes();
						}
						catch( ReflectionTypeLoadException rtle )
						{
							types = rtle.Types;
						}

						LoadFrom( types );
					}
				}
				catch( Exception ex )
				{
					Trace.WriteLine( ex );
				}
			}

			return this;
		}

		public AggregateFunctionLoader LoadFrom( IEnumerable<Type> types )
		{
			if( types != null )
			{
				foreach( Type type in types )
				{
					TryLoadAggregate( type );
				}
			}

			return this;
		}

		void TryLoadAggregate( Type type )
		{
			try
			{
				if( ( type != null ) && IsAggregateFunction( type ) )
				{
					var info = AggregateFunctionInfo.FromType( type );

					// Names clash case-insensitively, so a second Sum or SUM is traced and not
					// added, and the first one stays registered.
					if( Contains( info ) )
					{
						string message = String.Format( CultureInfo.InvariantCulture, "An aggregate with name '{0}' already exists.", info.Name );
						throw new InvalidOperationException( message );
					}

					aggregates.Add( info );
				}
			}
			catch( Exception ex )
			{
				Trace.WriteLine( ex );
			}
		}

		bool Contains( AggregateFunctionInfo info )
		{
			bool result = ( null != aggregates.Find( delegate( AggregateFunctionInfo info2 )
			{
				return ( 0 == String.Compare( info2.Name, info.Name, true ) );
			} ) );
			return result;
		}

		bool IsAggregateFunction( Type type )
		{
			// Only concrete classes qualify; interfaces and abstract types that implement
			// IAggregateFunction are excluded.
			return ( null != type && typeof( IAggregateFunction ).IsAssignableFrom( type ) && !type.IsInterface && !type.IsAbstract );
		}

		static bool IsInternalAssembly( Assembly assembly )
		{
			string assemblyName = assembly.FullName;

			foreach( string internalNamePrefix in internalAssemblies )
			{
				if( assemblyName.StartsWith( internalNamePrefix ) )
					return true;
			}
			return false;
		}
	}
}
