/*
 * A console-style control with a read-only output history above a single-line input box. When
 * Enter is pressed in command mode, the input goes to CmdStringCallback. While that callback runs,
 * the control switches to parameter mode, so the Read methods it calls can take their answers from
 * the same box. ReadLineInner blocks its caller by pumping Win32 messages itself until the KeyDown
 * handler clears WaitForInput, either with an answer or through Escape. On cancellation
 * ReadLineInner throws IOPanelReadLineCancelException, and each Read method turns that into a
 * false return. Output rebuilds the visible text from a bounded list of finished lines plus the
 * line still being built.
 */
namespace SelviZa.CloudWorx.UIFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Reflection;

    using SelviZa.Exceptions;
    using SelviZa.CloudWorx.UIControls;

    #endregion

    public class IOPanelControl : UserControl
    {
        #region public properties
        /// <summary>
        /// The loop flag in ReadLineInner. SendParameter and Escape clear it to end the wait.
        /// </summary>
        public bool WaitForInput
        {
            get { return _WaitForInput; }
            set { _WaitForInput = value; }
        }
        #endregion

        public delegate void NotifyStringDelegate(string content);
        /// <summary>
        /// Called with the typed command. While it is null, Enter in command mode does nothing and
        /// leaves the text in the box.
        /// </summary>
        public NotifyStringDelegate CmdStringCallback;

        public delegate void ConsoleModeSwitchDelegate(bool value);
        public ConsoleModeSwitchDelegate ConsoleModeCallback; 

        public IOPanelControl()
        {
            InitializeComponent();

            // Seeds the autocomplete list with the test commands, because RegisterCommand keeps
            // "test" out of it.
            textBox_Input.AutoCompleteCustomSource.Add("test debug showconsole");
            textBox_Input.AutoCompleteCustomSource.Add("test debug hideconsole");
        }

        #region Input/Output methods

        public void Output(string s, bool bBreakline)
        {
            // _CurrentLine starts as null, and C# concatenation treats null as empty, so the first
            // call gives just s.
            _CurrentLine += s;           
       
            if(bBreakline)
            {
                _OutputStrings.Add(_CurrentLine);
                _CurrentLine = "";
                // The line is added before the check, so the history never exceeds 300 lines: when
                // the 301st line arrives, the oldest one is dropped.
                if(_OutputStrings.Count >= _OutputCapacity)
                    _OutputStrings.RemoveAt(0);
            }

            // The whole box is rebuilt from the history on every call, so each call costs more as
            // the history grows.
            textBox_output.Text = "";
            foreach(string item in _OutputStrings)
                textBox_output.Text += item + "\r\n";

            textBox_output.Text += _CurrentLine;
            
            textBox_output.SelectionStart = textBox_output.Text.Length;
            textBox_output.ScrollToCaret();
            // Moves the caret to the end so the newest text scrolls into view, then repaints at
            // once, because the caller may be inside ReadLineInner's message pump.
            textBox_output.Refresh();
        }

        public void AddAutoCompleteItem(string cmd)
        {
            textBox_Input.AutoCompleteCustomSource.Add(cmd);
        }

        public bool ReadDouble(string promptString, out double outDouble)
        {
            // The method prompts again until the input parses, so it returns only on success
            // (true) or on Escape (false).
            outDouble = -1;
            try
            {
                while (!Double.TryParse(ReadLineInner(promptString + "(double):"), out outDouble));
            }
            catch (IOPanelReadLineCancelException)
            {
                return false;
            }
            return true;
        }

        public bool ReadInt(string promptString, out int outInt)
        {
            outInt = -1;
            try
            {
                while (!Int32.TryParse(ReadLineInner(promptString + "(int):"), out outInt));
            }
            catch (IOPanelReadLineCancelException)
            {
                return false;
            }
            return true;
        }

        public bool ReadInt(string promptString, int minValue, int maxValue, out int outInt)
        {
            outInt = -1;
            try
            {
                while(true)
                {
                    // The bounds are inclusive: with range (1,5), both 1 and 5 are accepted, while
                    // 6 prints the "less than 5" message and prompts again. Text that does not
                    // parse prompts again without a message.
                    if(!Int32.TryParse(ReadLineInner(promptString + "(int):" + "range(" + minValue + "," + maxValue + "):"), out outInt))
                        continue;
                    else
                        if (outInt < minValue)
                            Output("value should be greater than " + minValue, true);
                        else if(outInt > maxValue)
                            Output("value should be less than " + maxValue, true);
                        else
                            break;
                }
            }
            catch (IOPanelReadLineCancelException)
            {
                return false;
            }
            return true;
        }

        //Enum reading from IOPanel.
        public bool ReadEnum(string promptString, Type enumType, out int outEnum)
        {
            outEnum = -1;
            try
            {
                //Show all the valid enum values:
                string enumStrn = "";
                String[] names = Enum.GetNames(enumType);
                foreach (String name in names)
                {
                    // The enum must have an int underlying type, or this unboxing cast throws.
                    int value = (int) Enum.Parse(enumType, name);
                    enumStrn += name;
                    enumStrn += "(" + value + ")";
                    enumStrn += " , ";
                }

                //Get the user input:
                while (true)
                {
                    // The prompt lists each member as name(value), for example "Red(0) , Green(1)
                    // , ".
                    string anwser = ReadLineInner(promptString + enumType.ToString() +", include:\n" + enumStrn);
                    // The answer may be a number or a member name. Name matching through
                    // Enum.IsDefined is case-sensitive, and in both cases the result is stored as
                    // the int value.
                    if (!Int32.TryParse(anwser, out outEnum))
                    {
                        //If is not numeric, test whether is a valid name of the enum:
                        if (Enum.IsDefined(enumType, anwser))
                        {
                            outEnum = (int) Enum.Parse(enumType, anwser);
                            break;
                        }
                        
                        Output("Please input from above choices:", true);
                    }
                    else
                    {
                        //If is numeric, test whether is a valid value of the enum:
                        if (Enum.IsDefined(enumType, outEnum))
                        {
                            break;
                        }
                        Output("Please input from above choices:", true);
                    }
                }                       
            }
            catch (IOPanelReadLineCancelException)
            {
                return false;
            }
            return true;

        }

        //ReadLine from IOPanel.
        public bool ReadLine(string promptString, out string outString)
        {
            outString = "";
            try
            {
                // On cancellation outString stays "".
                outString = ReadLineInner(promptString);
            }
            catch (IOPanelReadLineCancelException)
            {
                return false;
            }
            return true;
        }


        private string ReadLineInner(string promptString)
        {
            // For "Name" this shows "Name:(string):". For a prompt that already ends in ':' such
            // as "X(double):", it shows "X(double):(string):". For a null prompt it shows
            // "(string):". No line break is added, so the answer is echoed on the same line.
            if (promptString != null && !promptString.EndsWith(":"))
                Output(promptString + ":(string):", false);
            else
                Output(promptString + "(string):", false);

            // The flag is reset before waiting, so a stale cancellation cannot abort a new read.
            _ReadCancelled = false;
            WaitForInput = true;

            Win32Helper.MSG msg = new Win32Helper.MSG();
            while (WaitForInput)
            {
                // PeekMessage does not block, so this loop spins while it waits. Dispatching lets
                // textBox_Input_KeyDown and any other UI events run while the caller's stack is
                // still waiting here.
                if (Win32Helper.PeekMessage(ref msg, 0, 0, 0, Win32Helper.PeekMessageOption.PM_REMOVE))
                {
                    if (msg.message == Win32Helper.WM_QUIT)
                        break;
                    Win32Helper.TranslateMessage(ref msg);
                    Win32Helper.DispatchMessage(ref msg);
                }
            }

            if (_ReadCancelled)
            {
                _ReadCancelled = false;
                throw new IOPanelReadLineCancelException();
            }

            string outputString = _InputString;
            // Echoes the answer and ends the prompt line in the history.
            Output(_InputString, true);
            return outputString;
        }

        #endregion Input/Output methods

        #region Event Handlers

        private void SendParameter(object sender, EventArgs e)
        {
            // An empty Enter is ignored and the wait goes on.
            if(textBox_Input.Text.Length == 0)
                return;
            _InputString = textBox_Input.Text;
            textBox_Input.Text = "";           
            WaitForInput = false;
        }

        private void IssueCmd(object sender, EventArgs e)
        {
            if(CmdStringCallback != null)
            {
                string cmdString = textBox_Input.Text;
                textBox_Input.Clear();
                // Parameter mode lasts only while the callback runs, so Enter at a Read prompt
                // reaches SendParameter. Command mode is restored afterwards.
                _CmdMode = false;
                // The first command echoes as "Cmd(0): <text>", and the counter increases after
                // each call.
                Output("Cmd(" + _CommandIndex + "): " + cmdString, true);
                CmdStringCallback(cmdString);
                _CmdMode = true;
                _CommandIndex++;
            }
        }

        private void textBox_Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if(_CmdMode)
                    IssueCmd(sender, e);
                else
                    SendParameter(sender, e);
            }
            else if(e.KeyCode == Keys.Escape)
            {
                // Escape always clears the box. It cancels only a pending Read, because in command
                // mode nothing is waiting.
                textBox_Input.Text = "";
                // Escape with a prompt pending ends the wait; ReadLineInner then throws and the
                // Read method catches it.
                if(!_CmdMode)
                {
                    Output("\r\n Current command has been cancelled", true);
                    _ReadCancelled = true;
                    WaitForInput = false;
                }
            }
        }
        #endregion Event Handlers

        #region Privated fields

        private bool _WaitForInput;
        private bool _ReadCancelled;
        private string _InputString;

        private readonly List<string> _OutputStrings = new List<string>();
        /// <summary>
        /// Together with the check in Output, this holds the history to 300 finished lines.
        /// </summary>
        private int _OutputCapacity = 301;
        private string _CurrentLine;
        private bool _CmdMode = true;
        private int _CommandIndex;

        #endregion Privated fields

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBox_output;
        private System.Windows.Forms.TextBox textBox_Input;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBox_output = new System.Windows.Forms.TextBox();
            this.textBox_Input = new System.Windows.Forms.TextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.textBox_output);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_Input);
            this.splitContainer1.Size = new System.Drawing.Size(446, 739);
            this.splitContainer1.SplitterDistance = 710;
            this.splitContainer1.TabIndex = 4;
            // 
            // textBox_output
            // 
            this.textBox_output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_output.Location = new System.Drawing.Point(0, 0);
            this.textBox_output.Multiline = true;
            this.textBox_output.Name = "textBox_output";
            this.textBox_output.ReadOnly = true;
            this.textBox_output.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_output.Size = new System.Drawing.Size(446, 710);
            this.textBox_output.TabIndex = 0;
            // 
            // textBox_Input
            // 
            this.textBox_Input.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBox_Input.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBox_Input.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Input.Location = new System.Drawing.Point(0, 0);
            this.textBox_Input.Name = "textBox_Input";
            this.textBox_Input.Size = new System.Drawing.Size(446, 20);
            this.textBox_Input.TabIndex = 1;
            this.textBox_Input.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Input_KeyDown);
            // 
            // IOPanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "IOPanelControl";
            this.Size = new System.Drawing.Size(446, 739);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Used only to carry a cancellation from ReadLineInner to the Read methods that catch it.
        /// </summary>
        internal class IOPanelReadLineCancelException : LGException
        {
            public IOPanelReadLineCancelException()
            {
            }
        }
    }
}
