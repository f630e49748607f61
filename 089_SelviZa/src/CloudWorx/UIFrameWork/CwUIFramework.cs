/*
 * Routes the UI framework's log text to CmLog and can mirror it to a side panel. CategoryLogger
 * implements ILog by writing a "<lead>.<Level>: " prefix with CmLog.Write and then the message
 * with CmLog.WriteLine, so both end up on one line. CwAppLog is a static front end that creates a
 * CategoryLogger named "UIFrmwk" on first use. It formats each message once, logs it at Debug
 * level and, when a side panel has been set, appends the same text there. Write2 and WriteLine2
 * pass messages on only while DebugLevel is 2 or higher.
 */
namespace SelviZa.CloudWorx.UIFramework
{
    #region Using Directives

    using System;
    using System.Reflection;

    using SelviZa.CloudWorx.Cyclone;

    #endregion

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class CategoryLogger : ILog
    {
        /// <summary>
        /// The prefix that is written before every level tag, for example "UIFrmwk" in
        /// "UIFrmwk.Info: ".
        /// </summary>
        private string _lead;

        public CategoryLogger(string name) {
            _lead = name;
        }


        public void StartLog()
        {
            CmLog.WriteLine("{0}.Start log.", _lead);
        }

        /// <summary>
        /// Does nothing here; the shown parameter is ignored.
        /// </summary>
        public void StartConsole(bool shown)
        {
        }

        public void Debug(object message)
        {
            // With lead "UIFrmwk", Debug("x") writes "UIFrmwk.Debug: x". The message must not be
            // null, because ToString is called on it.
            CmLog.Write("{0}.Debug: ", _lead);
            CmLog.WriteLine(message.ToString());
        }

        public void DebugFormat(string format, params object[] args)
        {
            CmLog.Write("{0}.Debug: ", _lead);
            CmLog.WriteLine(format, args);
        }

        public void Error(object message)
        {
            CmLog.Write("{0}.Error: ", _lead);
            CmLog.WriteLine(message.ToString());
        }

        public void ErrorFormat(string format, params object[] args)
        {
            CmLog.Write("{0}.Error: ", _lead);
            CmLog.WriteLine(format, args);
        }

        public void Fatal(object message)
        {
            CmLog.Write("{0}.Fatal: ", _lead);
            CmLog.WriteLine(message.ToString());
        }

        public void FatalFormat(string format, params object[] args)
        {
            CmLog.Write("{0}.Fatal: ", _lead);
            CmLog.WriteLine(format, args);
        }

        public void Info(object message)
        {
            CmLog.Write("{0}.Info: ", _lead);
            CmLog.WriteLine(message.ToString());
        }

        public void InfoFormat(string format, params object[] args)
        {
            CmLog.Write("{0}.Info: ", _lead);
            CmLog.WriteLine(format, args);
        }

        public void Warn(object message)
        {
            CmLog.Write("{0}.Warn: ", _lead);
            CmLog.WriteLine(message.ToString());
        }

        public void WarnFormat(string format, params object[] args)
        {
            CmLog.Write("{0}.Warn: ", _lead);
            CmLog.WriteLine(format, args);
        }
    }
        
        
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public static class CwAppLog
    {
        /// <summary>
        /// Created lazily on first access, so all CwAppLog output carries the "UIFrmwk" prefix.
        /// </summary>
        private static ILog Logger
        {
            get
            {
                if (_Logger == null)
                {
                    _Logger = new CategoryLogger("UIFrmwk");
                }
                return _Logger;
            }
        }


        /// <summary>
        /// Write-only. Set it to null to stop the mirroring.
        /// </summary>
        public static ISidePanelOutput SidePanelLog
        {
            set { _SidePanelLog = value; }
        }

        static CwAppLog()
        {
            // Starts at 2, so Write2 and WriteLine2 are active until someone lowers DebugLevel.
            DebugLevel = 2;
        }

        #region Public methods

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void StartLogging()
        {
            Logger.StartLog();
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void StartConsole(bool shown)
        {
            Logger.StartConsole(shown);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void Write(string formatString, params object[] args)
        {
            // The message is formatted once, so the logger and the side panel receive the same
            // text. A bad format string throws here, before anything is written.
            string buf = String.Format(formatString, args);
            Logger.Debug(buf);
            // Append adds the text with no line break; WriteLine uses AppendLine instead.
            if(_SidePanelLog != null) 
                _SidePanelLog.Append(buf);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void Write2(string formatString, params object[] args)
        {
            // Below level 2 the call returns without formatting or writing anything.
            if (DebugLevel >= 2)
                Write(formatString, args);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void WriteLine(string formatString, params object[] args)
        {
            string buf = String.Format(formatString, args);
            Logger.Debug(buf);          
            if(_SidePanelLog != null)
                _SidePanelLog.AppendLine(buf);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public static void WriteLine2(string formatString, params object[] args)
        {
            if (DebugLevel >= 2)
                WriteLine(formatString, args);
        }

        #endregion

        #region Debugging Report

        private static ILog _Logger;
        /// <summary>
        /// A public mutable field, so any caller can turn the level-2 output on or off at run time.
        /// </summary>
        public static int DebugLevel;
        private static ISidePanelOutput _SidePanelLog;

        #endregion
    }
}
