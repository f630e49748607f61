/*
 * SystemInfo collects the local systeminfo and ipconfig output through ProcessHelper and keeps
 * failure text when a command fails. ProcessHelper starts a console command with redirected
 * standard output and gathers that output line by line. It then waits for the process to exit and
 * appends the exit code. A cancellation token kills the process and makes the call throw once the
 * process has ended, discarding the collected output.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Models
{
    [DataContract]
    public class SystemInfo
    {
        /// <summary>
        /// Not filled by either load method here.
        /// </summary>
        [DataMember]
        public string Log { get; set; }

        [DataMember]
        public string GeneralSystemInformation { get; set; }

        [DataMember]
        public string IpConfig { get; set; }

        public void LoadLocalSystemInfo(CancellationToken cancellationToken)
        {
            try
            {
                GeneralSystemInformation = ProcessHelper.RunProcessAndGetOutput("systeminfo", cancellationToken);
            }
            catch (Exception ex)
            {
                GeneralSystemInformation = $"Failed to load system info: {ex}";
            }
        }

        public void LoadLocalNetworkInfo(CancellationToken cancellationToken)
        {
            try
            {
                IpConfig = ProcessHelper.RunProcessAndGetOutput("ipconfig", cancellationToken);
            }
            catch (Exception ex)
            {
                IpConfig = $"Failed to load IP configuratoin: {ex}";
            }
        }
    }

    class ProcessHelper
    {
        public static string RunProcessAndGetOutput(string filename, CancellationToken cancellationToken)
        {
            return RunProcessAndGetOutput(filename, "", cancellationToken);
        }

        /// <summary>
        /// Output starts with a line break, because each received line is preceded by one. Lines
        /// "a" and "b" with exit code 0 give: newline, a, newline, b, newline, "Command exited with
        /// code: 0". The final null Data event at end of stream adds one more empty line.
        /// </summary>
        public static string RunProcessAndGetOutput(string filename, string arguments, CancellationToken cancellationToken)
        {
            using (var process = new Process
            {
                StartInfo =
                {
                    FileName = filename,
                    Arguments = arguments,
                    RedirectStandardOutput = true,
                    CreateNoWindow = false,
                    UseShellExecute = false
                },

                EnableRaisingEvents = true
            })
            {
                // Cancellation kills the running process, which ends WaitForExit early; the
                // registration is disposed once the process exits.
                var cancellationActionRegistration = cancellationToken.Register(() =>
                {
                    process.Kill();
                });

                var output = new StringBuilder();

                process.Exited += (sender, args) =>
                {
                    cancellationActionRegistration.Dispose();
                };

                process.OutputDataReceived += (sender, args) =>
                {
                    output.AppendLine();
                    output.Append(args.Data);
                };

                process.Start();

                process.BeginOutputReadLine();

                // The parameterless WaitForExit also waits for the asynchronous output reads to
                // finish, so the output is complete before the exit code is appended.
                process.WaitForExit();

                output.AppendLine();
                output.Append("Command exited with code: " + process.ExitCode);

                process.Close();

                // Runs after the process is closed, so a cancelled run throws
                // OperationCanceledException instead of returning partial output.
                cancellationToken.ThrowIfCancellationRequested();

                return output.ToString();
            }
        }
    }
}
