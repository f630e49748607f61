// The part's files import namespaces that declare these names twice; they mean the ones named here.
global using IObjectReference = Alrinor.Sprout.Model.IObjectReference;
global using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
global using Boundary = Alrinor.Sprout.Dom.Features.Boundary;
global using MetadataProviderExtensions = Alrinor.Sprout.Model.MetadataProviderExtensions;
