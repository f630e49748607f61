/*
 * Exposes the WiX bootstrapper engine through the IEngine interface by forwarding each call to the
 * wrapped Engine, so other code depends only on the interface. The variable getters add fallback
 * values for names the engine does not hold, and SetVariable writes into the engine's string
 * variables.
 */
namespace Alrinor.Setup.Infinity.Mba.Services
{
    using System;
    using Alrinor.Setup.Infinity.Mba.Extensions;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    public class EngineWrapper : IEngine
    {
        private readonly Engine engine;

        public EngineWrapper(Engine engine)
        {
            // A null engine fails here at construction rather than on the first forwarded call.
            this.engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        public int PackageCount => this.engine.PackageCount;

        public void Apply(IntPtr windowHandle)
        {
            this.engine.Apply(windowHandle);
        }

        public void CloseSplashScreen()
        {
            this.engine.CloseSplashScreen();
        }

        public void Detect()
        {
            this.engine.Detect();
        }

        public bool EvaluateCondition(string condition)
        {
            return this.engine.EvaluateCondition(condition);
        }

        public string FormatStringVariable(string variableName)
        {
            // Uses the extension method, which returns an empty string for a missing or empty
            // variable without calling FormatString.
            return this.engine.FormatStringVariable(variableName);
        }

        public long? GetNumberVariable(string variableName, long? defaultValue = null)
        {
            // The presence check is made against the string variables; when the name is found
            // there, the value is read from the numeric variables, otherwise defaultValue is
            // returned.
            return this.engine.StringVariables.Contains(variableName) ? this.engine.NumericVariables[variableName] : defaultValue;
        }

        public string GetStringVariable(string variableName, string defaultValue = null)
        {
            // The ?? applies only to defaultValue, so an unset variable with no default gives an
            // empty string: GetStringVariable("X") with X unset returns "", not null.
            return this.engine.StringVariables.Contains(variableName) ? this.engine.StringVariables[variableName] : defaultValue ?? string.Empty;
        }

        public Version GetVersionVariable(string variableName, Version defaultValue = null)
        {
            // Unlike the string getter, a missing version variable can return null when no default
            // is given.
            return this.engine.VersionVariables.Contains(variableName) ? this.engine.VersionVariables[variableName] : defaultValue;
        }

        public void Log(LogLevel logLevel, string message)
        {
            this.engine.Log(logLevel, message);
        }

        public void Plan(LaunchAction action)
        {
            this.engine.Plan(action);
        }

        public void SetLocalSource(string packageOrContainerId, string payloadId, string path)
        {
            this.engine.SetLocalSource(packageOrContainerId, payloadId, path);
        }

        public void SetVariable(string variableName, string value)
        {
            // The indexer assignment creates the variable or replaces its current value.
            this.engine.StringVariables[variableName] = value;
        }
    }
}
