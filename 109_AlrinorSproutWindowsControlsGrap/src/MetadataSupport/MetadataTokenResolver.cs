/*
 * Resolves metadata tokens into runtime type and field handles against the first module of the
 * containing assembly, whose handle the static constructor caches before any resolver call runs.
 */
using System;
using System.Reflection;

namespace MetadataSupport{
internal class MetadataTokenResolver{
static MetadataTokenResolver(){
// Takes element zero of the module array, so tokens resolve only against that first module.
moduleHandle=GetModuleHandle(((object[])GetModules(typeof(MetadataTokenResolver).Assembly))[0]);
}
internal static ModuleHandle moduleHandle;
internal static MetadataTokenResolver instance;
internal static RuntimeTypeHandle ResolveTypeHandle(int token){
return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
}
internal static RuntimeFieldHandle ResolveFieldHandle(int token){
return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
}
internal static bool IsInstanceMissing(){
return instance==null;
}
internal static MetadataTokenResolver GetInstance(){
return instance;
}
internal static object GetModules(object c){
return ((Assembly)c).GetModules();}
internal static ModuleHandle GetModuleHandle(object c){
return ((Module)c).ModuleHandle;}
}}
