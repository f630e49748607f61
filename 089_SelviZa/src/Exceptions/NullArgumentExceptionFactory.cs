/*
 * Factory for NullArgumentException that formats the StringTable.NullArgument resource with the
 * argument name through SyroNo, so every instance is localized and logged when created.
 */
namespace SelviZa.Exceptions
{
  public class NullArgumentExceptionFactory : SyroNo<NullArgumentException>
  {
    protected NullArgumentExceptionFactory() {}

    [LGExceptionConstructor()]
    public static NullArgumentException ConstructFromArgumentName( string argument )
    {
      return ConstructFromResource( StringTable.NullArgument, argument );
    }
  }
}
