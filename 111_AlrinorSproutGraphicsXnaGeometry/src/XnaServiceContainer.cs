/*
 * Minimal IServiceProvider for the content manager, holding one service per type and
 * preregistering the shared graphics device service under IGraphicsDeviceService.
 */
using System;
using System.Collections.Generic;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaServiceContainer : IServiceProvider
    {
        #region Private Fields

        private readonly Dictionary<Type, object> services;
        #endregion


        #region Constructors

        public XnaServiceContainer()
        {
            this.services = new Dictionary<Type, object>();
            this.AddService<IGraphicsDeviceService>(XnaGraphicsDeviceService.Instance);
        }
        #endregion

        #region Public Methods

        public void AddService<T>(T service)
        {
            // Dictionary.Add throws if a service of the same type is already registered.
            this.services.Add(typeof(T), service);
        }
        object IServiceProvider.GetService(Type serviceType)
        {
            object result;
            // Unknown types yield null, since TryGetValue leaves result at its default.
            this.services.TryGetValue(serviceType, out result);
            return result;
        }
        #endregion
    }
}
