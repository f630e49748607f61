/*
 * Runs once, before any static member of UserSettingsMetadata is used, and fills the two static
 * fields that the Properties getter and the equality members read. Property descriptions are built
 * on first read, while the comparer is built here from a fixed list.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public sealed partial class UserSettingsMetadata
    {
        /// <summary>
        /// Sets the property metadata and the comparer that the class declares and reads but does
        /// not assign: equality over every property of <see cref="IUserSettings"/>.
        /// </summary>
        static UserSettingsMetadata()
        {
            // Only the factory is stored here. CreateProperties runs on the first read of Value,
            // and Lazy's default mode runs it once even when threads race.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            // Only the listed properties take part in equality. A property added to IUserSettings
            // but not listed here never makes two settings differ.
            EqualsBuilder = new EqualsBuilder<IUserSettings>()
                .Include(s => s.UnitSettings)
                .Include(s => s.ImageGroupViewerWindowArrangement)
                .Include(s => s.GraphicsAdapter)
                .Include(s => s.CheckForUpdateOnStartup)
                .Include(s => s.ProjectionType)
                .Include(s => s.CameraMode)
                .Include(s => s.LightingEnabled)
                .Include(s => s.WireframeEnabled)
                .Include(s => s.SolidEnabled)
                .Include(s => s.LightIntensity)
                .Include(s => s.PointSize)
                .Include(s => s.ReliefEnabled)
                .Include(s => s.LookAroundEnabled)
                .Include(s => s.PredefinedTypesLastLoadTime)
                .Include(s => s.ShowCrosshair)
                .Include(s => s.BackgroundColor)
                .Include(s => s.ProxySettings)
                .Include(s => s.MvsHostSettings)
                .Include(s => s.SFMDevice)
                .Compile();
        }
    }
}
