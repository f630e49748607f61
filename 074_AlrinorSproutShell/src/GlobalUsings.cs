// DomainModule imports two namespaces that declare ServiceProvider; it means the modularity one.
global using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
