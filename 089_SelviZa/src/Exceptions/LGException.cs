/*
 * Defines a serializable base exception whose extra detail texts live in Exception.Data under tag
 * keys. The tag names and two cultures come from LGExceptionSettings, and Log passes the exception
 * to LGExceptionLogging.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    [Serializable]
    public class LGException : Exception, ILGException
    {
        #region static members

        public static string DebugDetailTag
        {
            get { return LGExceptionSettings.DebugDetailTag; }
        }

        public static string MachineLocalDetailTag
        {
            get { return LGExceptionSettings.MachineLocalDetailTag; }
        }

        public static CultureInfo DebugCulture
        {
            get { return LGExceptionSettings.DebugCulture; }
        }

        public static CultureInfo MachineCulture
        {
            get { return LGExceptionSettings.MachineCulture; }
        }

        #endregion

        #region constructors

        public LGException() { }

        public LGException(string message) : base(message) { }

        public LGException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected LGException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        #endregion

        #region methods

        /// <summary>
        /// Logs the exception with reason OnLog and does not throw it.
        /// </summary>
        public void Log()
        {
            LGExceptionLogging.Log(this, LGExceptionLogging.LogReason.OnLog);
        }

        #endregion

        #region properties

        public string DebugDetail
        {
            get { return ((string) Data[DebugDetailTag]); }
            // Stored through Data.Add, so setting a value a second time throws ArgumentException
            // because the key already exists; the getter casts the stored entry to string.
            set { Data.Add(DebugDetailTag, value); }
        }

        public string MachineLocalDetail
        {
            get { return ((string) Data[MachineLocalDetailTag]); }
            // The same Data.Add rule applies: a second set of this detail throws.
            set { Data.Add(MachineLocalDetailTag, value); }
        }

        #endregion // properties
    }
}
