using System.Reflection;

[assembly: AssemblyVersion("3.4.2.33619")]
