using Alrinor.Setup.Infinity.Mba;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// Names the class that the engine's managed host creates from this assembly.
[assembly: BootstrapperApplication(typeof(InfinityBa))]
