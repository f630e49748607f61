/*
 * Registers one new instance each of CscsFieldFileConverter, CscsFieldFileFactory,
 * GeoidFieldFileConverter and GeoidFieldFileFactory with ServiceProvider.Current, each under its
 * Contracts.CoordinateSystems interface. Initialize has to run before those contracts can be
 * resolved from the locator.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems;

public class Assembly
{
    /// <summary>
    /// ServiceProvider初始化
    /// </summary>
    public static void Initialize()
    {
        // ServiceProvider.Current is read again before each registration, so each export goes to
        // whichever locator is current at that moment.
        IServiceLocator serviceLocator = ServiceProvider.Current;
        CscsFieldFileConverter cscsFieldFileConverter = new();
        serviceLocator.RegisterExport<Contracts.CoordinateSystems.ICscsFieldFileConverter>(cscsFieldFileConverter);
        IServiceLocator serviceLocator2 = ServiceProvider.Current;
        CscsFieldFileFactory cscsFieldFileFactory = new();
        serviceLocator2.RegisterExport<Contracts.CoordinateSystems.ICscsFieldFileFactory>(cscsFieldFileFactory);
        IServiceLocator serviceLocator3 = ServiceProvider.Current;
        GeoidFieldFileConverter geoidFieldFileConverter = new();
        serviceLocator3.RegisterExport<Contracts.CoordinateSystems.IGeoidFieldFileConverter>(geoidFieldFileConverter);
        IServiceLocator serviceLocator4 = ServiceProvider.Current;
        GeoidFieldFileFactory geoidFieldFileFactory = new();
        serviceLocator4.RegisterExport<Contracts.CoordinateSystems.IGeoidFieldFileFactory>(geoidFieldFileFactory);
    }
    /// <summary>
    /// Has an empty body, so the registrations made by Initialize stay in place.
    /// </summary>
    public static void Uninitialize()
    {
    }

}
