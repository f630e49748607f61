using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#if EpcProxyNoSigning
using System.Reflection.Emit;
#else
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
#endif

namespace SelviZa.CloudWorx.Interface
{
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70599-7017-318f-e297-557e6b3b577a" )]
  public interface ICwNode
  {
    string Name { get; }
    NodeType Type { get; }
    NodeType ActualType { get; }
    bool HasChildren { get; }
    ICwNodeEnumerable Children { get; }
    string ConnectionString { get; }
  }

  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70591-7017-318f-e297-557e6b3b577a" )]
  public interface ICwNodeEnumerable
  {
    ICwNodeEnumerator GetEnumerator();
  };

  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  [ComVisible( true )]
  [Guid( "7bb70595-7017-318f-e297-557e6b3b577a" )]
  public interface ICwNodeEnumerator
  {
    ICwNode Current { get; }
        bool MoveNext();
        void Reset();
  };
}
