/*
 * Turns the command-line arguments into settings: the chosen action, a log file path and the
 * process strings to close. The constructor first sets a default log path in the temp folder, then
 * walks the arguments. Options that take a value also consume the argument after them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Setup.Infinity.Preprocess.Configuration;

internal class Config
{
    public Config(string[] args)
    {
        if (args == null)
        {
            throw new ArgumentNullException(nameof(args));
        }

        LogFilePath = Path.Combine(
            Path.GetTempPath(),
            $"Alrinor.Setup.Infinity.Preprocess_{DateTime.Now:yyyyMMdd_HHmmss}.log");

        // Runs after the default log path is set, so /log can override it.
        ParseArgs(ref args);
    }

    public ActionType ActionType { get; private set; }

    public string LogFilePath { get; private set; }

    public List<string> ProcessesToClose { get; } = new List<string>();

    private void ParseArgs(ref string[] args)
    {
        for (var i = 0; i < args.Length; i++)
        {
            if (!args[i].StartsWith("/"))
            {
                // Any argument not consumed as a value must start with '/', so a stray value
                // aborts parsing.
                throw new ArgumentException("Argument not recognized");
            }

            var skip = ReadArgument(i, ref args);
            // For args {"/kill","app"}: at i=0 ReadArgument returns 1, so the loop moves to i=2
            // and "app" is not parsed as an option.
            i += skip;
        }
    }

    private int ReadArgument(int index, ref string[] args)
    {
        switch (args[index])
        {
            case "/i":
                ActionType = ActionType.Install;
                break;

            case "/u":
                ActionType = ActionType.Uninstall;
                break;

            case "/log":
                if (index + 1 >= args.Length)
                {
                    throw new ArgumentException("Missing logfile path");
                }

                LogFilePath = args[index + 1];
                return 1;

            case "/kill":
                if (index + 1 >= args.Length)
                {
                    throw new ArgumentException("Missing application string");
                }

                ProcessesToClose.Add(args[index + 1]);
                return 1;
        }

        // Unknown slash options fall through and are ignored. Without /i or /u, ActionType stays
        // Install, the enum default. A repeated /i, /u or /log keeps the last one given.
        return 0;
    }
}
