using System; 
using System.Reflection; 
using System.Resources; 
using System.Runtime.CompilerServices; 

[assembly: System.Runtime.Versioning.TargetFramework(".NETFramework,Version=v4.8", FrameworkDisplayName = ".NET Framework 4.8")]
[assembly: AssemblyVersion("3.4.2.33619")] 
[assembly: AssemblyFileVersion("3.4.2.33619")] 
[assembly: AssemblyInformationalVersion("3.4.2.33619")] 
