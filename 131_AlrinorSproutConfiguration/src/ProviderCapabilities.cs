/*
 * Capability bit flags a provider combines by OR, e.g. UserScope | ReadWrite is 17.
 */
using System;
namespace Alrinor.Sprout.Configuration;
[Flags]
public enum ProviderCapabilities
{
	None = 0,
	UserScope = 1,
	MachineScope = 2,
	ApplicationScope = 4,
	ProjectScope = 8,
	ReadWrite = 16,
	Portable = 32,
	Signature = 1024
}
