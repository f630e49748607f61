using Alrinor.Sprout.Core.Modularity;
using Teigha.Core;

namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Sprout module that integrates Teigha functionality.
    /// </summary>
    [ModuleCompositionLayer(CompositionLayer.Default), SproutModule("Alrinor.Sprout.Data.Oda")]
    internal sealed class Module : ISproutModule
    {
        /// <summary>
        /// Modularity component initialization method.
        /// </summary>
        public void Initialize()
        {
            // Teigha must be activated before any of its objects are created, so this runs at
            // module initialisation, ahead of any import.
            Globals.odActivate("<ODA_ACTIVATION_KEY>", "<ODA_ACTIVATION_SIGNATURE>");
        }

        /// <summary>
        /// Modularity component un-initialization method.
        /// </summary>
        public void Uninitialize()
        {
        }
    }
}
