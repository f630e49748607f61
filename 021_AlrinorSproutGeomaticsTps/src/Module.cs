/*
 * Declares a module at the default composition layer whose initialize and uninitialize methods do
 * nothing.
 */
using Alrinor.Sprout.Core.Modularity;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Tps
{
	[ModuleCompositionLayer(CompositionLayer.Default), SproutModule("Alrinor.Sprout.Geomatics.Tps")]
	public sealed class Module : ISproutModule
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining these empty methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Uninitialize()
		{
		}
	}
}
