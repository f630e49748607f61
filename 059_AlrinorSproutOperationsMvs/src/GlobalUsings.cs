// The part's files import namespaces that declare these names twice; they mean the ones named here.
global using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
global using ResultExtensions = Alrinor.Sprout.Dom.Persistence.ResultExtensions;
global using MetadataProviderExtensions = Alrinor.Sprout.Model.MetadataProviderExtensions;
global using Numerics = Alrinor.Sprout.Geomatics.Math.Numerics;
