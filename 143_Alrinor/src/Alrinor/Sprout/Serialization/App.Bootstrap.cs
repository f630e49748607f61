/*
 * Declares the serializer's public contracts: object scopes, deferred object setters and per-type
 * serializers, plus option enums for inspection mode, output type and type-name format.
 */
using System;
namespace Alrinor.Sprout.Serialization
{
	public interface IObjectScope
	{
		int Add(object any);
	}
	public interface ISetObject
	{
		int Index { get; }
		void SetObject(object any);
	}
	public interface ITypeSerializer
	{
		object GetObject(ValueStreamReader reader);
		void GetValues(object any, ValueStreamWriter writer);
	}
	public enum InspectionMode
	{
		Field,
		Properties,
		DataContract,
		Interface
	}
	public enum OutputType
	{
		Binary = 1,
		Text
	}
	/// <summary>
	/// Values combine bitwise, so WithoutPublicKey | WithoutCulture is 5, and Full, being 0, is the
	/// empty combination.
	/// </summary>
	[Flags]
	public enum TypeFormat
	{
		Full = 0,
		WithoutPublicKey = 1,
		WithoutVersion = 2,
		WithoutCulture = 4
	}
}
