/*
 * Declares an initializer type whose constructors and Initialize method have empty bodies.
 */
using System.IO.Compression;

namespace ModuleSupport{
internal class ModuleInitializer{
static ModuleInitializer(){
}
private static bool initialized;
public ModuleInitializer(){
}
internal static void Initialize(){
}
}}
