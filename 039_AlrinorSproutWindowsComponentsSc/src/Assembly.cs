/*
 * Sets up the scanning component. Initialize adds this assembly to Caliburn.Micro's assembly
 * sources, registers cloud-processing, scanning and two clipping commands, and then starts a
 * static license monitor that Uninitialize stops. The clipping commands work on the clip
 * constraints of the document context passed in a BaseCommandParameters argument. Each one gets
 * writable settings, changes them and hands them back through Update.
 */
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    public abstract class Assembly
    {
        private static readonly ScanningLicenseMonitor ScanningLicenseMonitor = new ScanningLicenseMonitor();

        public static void Initialize()
        {
            RegisterViewModels();
            RegisterCommands();

            ScanningLicenseMonitor.Start();
        }
        
        public static void Uninitialize()
        {
            ScanningLicenseMonitor.Stop();
        }

        private static bool CanDiscardClippings(object obj)
        {
            // A null argument or one of any other type makes the command unavailable.
            var parameter = obj as BaseCommandParameters;
            if (parameter == null)
                return false;

            // A missing context, settings holder or current settings yields false instead of
            // throwing.
            var settings = parameter.DocumentContext?.ClipConstraintSettings?.Current;

            return settings?.ClipConstraints.Any() ?? false;
        }

        private static bool CanToggleApplyClippings(object obj)
        {
            var parameter = obj as BaseCommandParameters;
            if (parameter == null)
                return false;

            var settings = parameter.DocumentContext?.ClipConstraintSettings?.Current;

            return settings?.ClipConstraints.Any() ?? false;
        }

        private static void DiscardClippings(object obj)
        {
            // A direct cast throws on null or another type, so it depends on the can-execute check
            // having accepted the argument.
            var parameter = (BaseCommandParameters)obj;

            var clipSettings = parameter.DocumentContext.ClipConstraintSettings.GetWritableSettings();

            clipSettings.ClipConstraints.Clear();

            parameter.DocumentContext.ClipConstraintSettings.Update(clipSettings);
        }

        private static void RegisterCommands()
        {
            CloudProcessing.RegisterCommands();
            Scanning.RegisterCommands();

            ProjectCommandEnforcer.CreateAndRegister(ScanningCommands.ApplyClipping, ToggleApplyClippings, CanToggleApplyClippings);
            ProjectCommandEnforcer.CreateAndRegister(ScanningCommands.DiscardClipping, DiscardClippings, CanDiscardClippings);
        }

        private static void RegisterViewModels()
        {
            Caliburn.Micro.AssemblySource.Instance.Add(typeof(Assembly).Assembly);
        }

        private static void ToggleApplyClippings(object obj)
        {
            var parameter = (BaseCommandParameters)obj;

            var settings = parameter.DocumentContext.ClipConstraintSettings.GetWritableSettings();

            // If any constraint is enabled, all end up disabled; otherwise all get enabled. For
            // example, [on, off] gives true, so only the first flips, leaving [off, off]; the next
            // call turns both on.
            var origEnableSetting = settings.ClipConstraints.Any(c => c.IsEnabled);

            foreach (var clippingConstraint in settings.ClipConstraints)
            {
                if (clippingConstraint.IsEnabled == origEnableSetting)
                    clippingConstraint.IsEnabled = !origEnableSetting;
            }

            parameter.DocumentContext.ClipConstraintSettings.Update(settings);
        }
    }
}
