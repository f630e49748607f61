// The part's files import namespaces that declare these names twice; they mean the ones named here.
global using DateTime = System.DateTime;
global using InterpolationKind = Alrinor.Sprout.Geometry.Contracts.InterpolationKind;
global using ResultExtensions = Alrinor.Sprout.Dom.Persistence.ResultExtensions;
