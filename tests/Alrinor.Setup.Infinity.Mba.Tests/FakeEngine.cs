using System;
using System.Collections.Generic;
using Alrinor.Setup.Infinity.Mba.Services;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Alrinor.Setup.Infinity.Mba.Tests
{
    // Test double for the engine wrapper: bundle variables kept in a dictionary.
    internal class FakeEngine : IEngine
    {
        /// <summary>
        /// Public so tests can seed registry results and read back what the service wrote.
        /// </summary>
        public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();

        public int PackageCount => 0;

        public void Apply(IntPtr windowHandle) { }

        public void CloseSplashScreen() { }

        public void Detect() { }

        public bool EvaluateCondition(string condition) => false;

        /// <summary>
        /// Returns the stored text as it is, without expanding any variable references.
        /// </summary>
        public string FormatStringVariable(string variableName) => GetStringVariable(variableName);

        public long? GetNumberVariable(string variableName, long? defaultValue = null) => defaultValue;

        /// <summary>
        /// A missing variable gives the default or, without one, an empty string, so callers never
        /// get null.
        /// </summary>
        public string GetStringVariable(string variableName, string defaultValue = null) =>
            Variables.TryGetValue(variableName, out var value) ? value : defaultValue ?? string.Empty;

        public Version GetVersionVariable(string variableName, Version defaultValue = null) => defaultValue;

        public void Plan(LaunchAction action) { }

        public void SetLocalSource(string packageOrContainerId, string payloadId, string path) { }

        /// <summary>
        /// Overwrites any earlier value under the same name.
        /// </summary>
        public void SetVariable(string variableName, string value) => Variables[variableName] = value;
    }
}
