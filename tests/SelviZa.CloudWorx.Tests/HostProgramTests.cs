/*
 * Runs the host program's Main with a sequence of commands on a background thread while capturing
 * console output, and checks that it ends, reports the failed project open and leaves two
 * viewports, the first in parallel projection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SelviZa.CloudWorx.Host;
using SelviZa.CloudWorx.UIFramework.Interface;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class HostProgramTests
    {
        [DisplayFact]
        public void HostProgramRunsOpenProjectWindowAndCloseOnThePlugIn()
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // A command that throws opens the plug-in's message box, which waits for a click.
            var run = new Thread(() => Program.Main(new[] { "cwopen", "cwproject parallel", "cwwindow v", "cwclose" })) { IsBackground = true };
            run.Start();
            bool ended = run.Join(TimeSpan.FromSeconds(30));
            // The console is restored before any assertion, so a failing check does not leave
            // output redirected.
            Console.SetOut(console);

            // The captured output is the failure message, showing what ran if the program did not
            // end within 30 s.
            Assert.True(ended, output.ToString());
            Assert.Contains("Open project: Factory Not Supported (LicensingException)", output.ToString());
            IList<ICuRenderingViewport> views = ICuApplicationSession.Global.ActiveModel.Viewports;
            // After "cwwindow v" there are two viewports, and the first keeps the parallel
            // projection set before it.
            Assert.Equal(2, views.Count);
            Assert.True(views[0].ViewCamera.IsOrtho);
        }
    }
}
