/*
 * Builds exceptions of type T from localized resources. GetResourceStrings formats the message in
 * two or three cultures. Construct then finds T's (string) or (string, Exception) constructor by
 * reflection, and LoadExtendedMessages stores the extra texts in the new exception's Data. Each
 * result is logged with reason OnConstruct before being returned for the caller to throw. Derived
 * factories only add named shortcuts over ConstructFromResource.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace SelviZa.Exceptions
{
	public class SyroNo<T> where T : System.Exception
	{
		/// <summary>
		/// Constructor signatures that Construct looks up; T needs a public constructor matching
		/// the one it uses.
		/// </summary>
		private static readonly Type[] mStringExceptionTypes = { typeof( System.String ), typeof( System.Exception ) };
		private static readonly Type[] mStringType = { typeof( System.String ) };
		private static readonly Type[] mEmptyArgs = new Type[0];

		protected SyroNo()
		{}

		[LGExceptionConstructor()]
		public static T ConstructFromResource( ResourceInfoTuple resourceId, params object[] args )
		{
            // Element 0 is the current UI culture message and element 1 the debug culture text.
            // Element 2, the machine culture text, exists only when that culture differs from the
            // current UI culture.
            string[] problemDetail = GetResourceStrings(resourceId, args);

			T e = Construct( problemDetail[0] );
            
            LoadExtendedMessages(e, problemDetail);
			
			#region Logging
			// Logged at construction rather than at throw time, so loggers see every exception
			// built here, including ones never thrown.
			LGExceptionLogging.Log(e,LGExceptionLogging.LogReason.OnConstruct);
      #endregion
			
			return e;
		}

		[LGExceptionConstructor()]
		public static T ConstructFromResource( System.Exception innerException, ResourceInfoTuple resourceId, params object[] args )
		{
            string[] resourceStrings = GetResourceStrings(resourceId, args);

            T e = Construct(resourceStrings[0], innerException);

            LoadExtendedMessages(e, resourceStrings);

      #region Logging
      LGExceptionLogging.Log(e, LGExceptionLogging.LogReason.OnConstruct);
      #endregion

			return e;
		}

        private static void LoadExtendedMessages(T exception, string[] strings)
        {
            // GetResourceStrings always returns two or three strings, so the debug text is always
            // stored and the machine-local text only for three.
            if (strings.Length > 2)
            {
                LoadExtendedMessages(exception, strings[1], strings[2]);
            }
            else if (strings.Length > 1)
            {
                LoadDebugMessage(exception, strings[1]);
            }
        }

        private static void LoadExtendedMessages(T exception, string debugMessage,
            string machineLocalMessage)
        {
            LoadDebugMessage(exception, debugMessage);
            // Data.Add, so T's Data must not already hold this key; a freshly constructed
            // exception does not.
            exception.Data.Add(LGExceptionSettings.MachineLocalDetailTag, machineLocalMessage);
        }

        private static void LoadDebugMessage(T exception, string debugMessage)
        {
            exception.Data.Add(LGExceptionSettings.DebugDetailTag, debugMessage);
        }

        private static string[] GetResourceStrings( ResourceInfoTuple resourceId, params object[] args )
		{
			Assembly assembly = resourceId.Assembly;
			string name = assembly.GetName().Name;

			// A new ResourceManager is created on every call. Its base name is the assembly's
			// simple name plus the file name; for example, assembly "Lib" and file "Messages" give
			// "Lib.Messages".
			ResourceManager resourceManager = new ResourceManager(
					name + "." + resourceId.ResourceFile,
					assembly );

			// The same args fill the text in every culture. If the key is missing, GetString
			// returns null and String.Format throws ArgumentNullException.
			string translatedMessage = String.Format( CultureInfo.CurrentUICulture, resourceManager.GetString( resourceId.ResourceId ), args );

			string debugMessage = String.Format( LGException.DebugCulture, resourceManager.GetString( resourceId.ResourceId, LGException.DebugCulture ), args );

			// When the machine culture equals the current UI culture, its text would repeat
			// element 0, so it is left out.
			if ( !LGException.MachineCulture.Equals( CultureInfo.CurrentUICulture ) )
			{
				string machineMessage = String.Format( LGException.MachineCulture, resourceManager.GetString( resourceId.ResourceId, LGException.MachineCulture ), args );

				return new string[] { translatedMessage, debugMessage, machineMessage };
			}
			else
			{
				return new string[] { translatedMessage, debugMessage };
			}
		}

		[LGExceptionConstructor()]
		private static T Construct( string message )
		{
			return Construct( message, null );
		}

		[LGExceptionConstructor()]
		private static T Construct( string message, System.Exception innerException )
		{
			Object[] args = null;
			ConstructorInfo constructor;

			if ( innerException == null )
			{
				constructor = typeof( T ).GetConstructor( mStringType );
				// A missing constructor raises an LGException built through this same factory
				// path.
				if ( constructor == null ) throw SyroNo<LGException>.ConstructFromResource( StringTable.MissingConstructors );
				args = new Object[] { message };
			}
			else
			{
				constructor = typeof( T ).GetConstructor( mStringExceptionTypes );
				if ( constructor == null ) throw SyroNo<LGException>.ConstructFromResource( StringTable.MissingConstructors );
				args = new Object[] { message, innerException };
			}
			// Anything thrown by T's constructor arrives wrapped in TargetInvocationException, as
			// ConstructorInfo.Invoke does.
			return (T)constructor.Invoke( args );
		}
	}
}
