using System;


namespace SelviZa.Exceptions
{
	/// <summary>
	/// This is used to identify exception constructor methods.  Exception factories
	/// know to restrict construction of their respective exceptions to these marked
	/// methods.
	/// </summary>
	[AttributeUsage( AttributeTargets.Method, AllowMultiple = false, Inherited = false )]
	public class LGExceptionConstructorAttribute : Attribute
	{
		/// <summary>Constructor for the Constructor.</summary>
		public LGExceptionConstructorAttribute()
		{
		}
	}
}
