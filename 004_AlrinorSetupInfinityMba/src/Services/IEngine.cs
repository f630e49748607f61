/*
 * Wraps the Burn engine calls the bootstrapper application needs: variable access, condition
 * evaluation, local source overrides and the Detect, Plan and Apply operations, which Burn expects
 * in that order. Apply takes the handle of the parent window for its UI.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace Alrinor.Setup.Infinity.Mba.Services
{
    public interface IEngine
    {
        int PackageCount { get; }

        void Apply(IntPtr windowHandle);

        void CloseSplashScreen();

        void Detect();

        bool EvaluateCondition(string condition);

        string FormatStringVariable(string variableName);

        long? GetNumberVariable(string variableName, long? defaultValue = null);

        string GetStringVariable(string variableName, string defaultValue = null);

        Version GetVersionVariable(string variableName, Version defaultValue = null);

        void Plan(LaunchAction action);

        void SetLocalSource(string packageOrContainerId, string payloadId, string path);

        void SetVariable(string variableName, string value);
    }
}
