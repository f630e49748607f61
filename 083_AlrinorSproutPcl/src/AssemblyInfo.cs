using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Sprout.Pcl")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("Sprout16SP2_DEV")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.4.2.33619")]
[assembly: AssemblyFileVersion("3.4.2.33619")]
[assembly: Guid("7c363cef-a636-4ce7-8fae-0fba4a08e811")]
