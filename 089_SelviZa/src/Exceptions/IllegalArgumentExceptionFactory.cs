/*
 * Factory for IllegalArgumentException whose shortcut fills the StringTable.IllegalArgument
 * resource with the argument name, using SyroNo's localized and logged construction.
 */
namespace SelviZa.Exceptions
{
	public class IllegalArgumentExceptionFactory : SyroNo<IllegalArgumentException>
	{
		protected IllegalArgumentExceptionFactory() { }

		[LGExceptionConstructor()]
		public static IllegalArgumentException ConstructFromArgumentName( string argument )
		{
			return ConstructFromResource( StringTable.IllegalArgument, argument );
		}
	}
}
