/*
 * Builds the text of a rover connection log event by filling a message template with values from
 * the connection and the event. Both public overloads copy the same fields out of their inputs
 * into an EventMessageParameters value and pass it, with the template, to GetRoverErrorLogText.
 * One overload reads the frontend DTOs and the other the WCF RoverConnection types.
 * GetRoverErrorLogText picks which values go into the template by event type id, and returns the
 * template untouched for types it does not list. The helper keeps no state between calls.
 */
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Utils
{
    public static class LogEventMessageHelper
    {
        /// <summary>
        /// The caller supplies the template for this event's type; this method only supplies the
        /// values. A null connection or connectionEvent throws NullReferenceException when its
        /// fields are read.
        /// </summary>
        public static string GetLogEventMessage(RoverConnectionDTO connection, RoverConnectionEventDTO connectionEvent,
            string roverErrorLogText)
        {
            return GetRoverErrorLogText(new EventMessageParameters(connection.Username, connection.CredentialUsername,
                connection.SbcUserId, connection.RoverLongitude, connection.RoverLatitude, connectionEvent.EventTypeId,
                connectionEvent.RoverCount, connectionEvent.RejectedClients, connectionEvent.RoverClientHostInfo,
                connectionEvent.DeviceToken, connectionEvent.Distance, connectionEvent.TargetCoordinateSystemName,
                connectionEvent.TargetCoordinateSystemId, connectionEvent.DisconnectTime,connectionEvent.GridId), roverErrorLogText);
        }

        /// <summary>
        /// Works like the DTO overload but reads the WCF RoverConnection and RoverConnectionEvent.
        /// Both overloads pass their arguments in the same order, so the switch sees identical
        /// values.
        /// </summary>
        public static string GetLogEventMessage(RoverConnection connection, RoverConnectionEvent connectionEvent, string roverErrorLogText)
        {
            return GetRoverErrorLogText(new EventMessageParameters(connection.Username, connection.CredentialUsername,
                connection.SbcUserId, connection.RoverLongitude, connection.RoverLatitude, connectionEvent.EventTypeId,
                connectionEvent.RoverCount, connectionEvent.RejectedClients, connectionEvent.RoverClientHostInfo,
                connectionEvent.DeviceToken, connectionEvent.Distance, connectionEvent.TargetCoordinateSystemName,
                connectionEvent.TargetCoordinateSystemId, connectionEvent.DisconnectTime, connectionEvent.GridId), roverErrorLogText);
        }
    

        /// <summary>
        /// Flattens the fields of both input shapes into one value, so the formatting switch exists
        /// only once. Because it is a readonly struct, its properties are fixed once it is
        /// constructed.
        /// </summary>
        private readonly struct EventMessageParameters
        {
            /// <summary>
            /// The arguments are positional and several share a type. Swapping, say, distance and
            /// disconnectTime still compiles but puts the wrong number into messages, so keep both
            /// call sites in this order.
            /// </summary>
            public EventMessageParameters(string username, string credentialUsername, int sbcUserId,
                double roverLongitude, double roverLatitude, int eventTypeId, int roverCount, string rejectedClients,
                string roverClientHostInfo, string deviceToken, int distance, string targetCoordinateSystemName,
                int targetCoordinateSystemId, int disconnectTime, int gridId)
            {
                this.Username = username;
                this.CredentialUsername = credentialUsername;
                this.SbcUserId = sbcUserId;
                this.RoverLongitude = roverLongitude;
                this.RoverLatitude = roverLatitude;
                this.EventTypeId = eventTypeId;
                this.RoverCount = roverCount;
                this.RejectedClients = rejectedClients;
                this.RoverClientHostInfo = roverClientHostInfo;
                this.DeviceToken = deviceToken;
                this.Distance = distance;
                this.TargetCoordinateSystemName = targetCoordinateSystemName;
                this.TargetCoordinateSystemId = targetCoordinateSystemId;
                this.DisconnectTime = disconnectTime;
                this.GridId = gridId;
            }

            public string Username { get; }
            public string CredentialUsername { get; }
            public int SbcUserId { get; }
            public double RoverLongitude { get; }
            public double RoverLatitude { get; }
            public int EventTypeId { get; }
            public int RoverCount { get; }
            public string RejectedClients { get; }
            public string RoverClientHostInfo { get; }
            public string DeviceToken { get; }
            public int Distance { get; }
            public string TargetCoordinateSystemName { get; }
            public int TargetCoordinateSystemId { get; }
            public int DisconnectTime { get; }
            public int GridId { get; }
        }

        /// <summary>
        /// Formats roverErrorLogText with string.Format, so placeholders {0}, {1} and so on take
        /// the arguments listed for the event type. More placeholders than arguments throw
        /// FormatException, and extra arguments are ignored. A null template throws
        /// ArgumentNullException in the formatting cases but is returned as null in the
        /// pass-through ones.
        /// </summary>
        private static string GetRoverErrorLogText(EventMessageParameters parameters, string roverErrorLogText)
        {
            // Builds the user label that most cases use. With CredentialUsername "u1" and Username
            // "u2" the label is "u1(u2)", and when both match it is just "u1". If
            // CredentialUsername is null and Username is "u2", the label is "(u2)", because
            // concatenating null adds nothing.
            string usernameToLog = parameters.CredentialUsername;
            if(parameters.CredentialUsername != parameters.Username)
            {
                usernameToLog = parameters.CredentialUsername + "(" + parameters.Username +")";
            }
            // Each listed type follows one of a few patterns: return the template as is, fill {0}
            // with the user label, fill it with a count or host info, or use a type-specific mix
            // handled below.
            switch (parameters.EventTypeId)
            {
                // No values are needed, and the template is returned without formatting, so
                // doubled braces in it stay doubled.
                case 1001:
                    return roverErrorLogText;
                // {0} is the rover count; for example, the template "{0} rovers" with RoverCount 3
                // gives "3 rovers".
                case 1025:
                    return string.Format(roverErrorLogText, parameters.RoverCount);
                // {0} is the rover count and {1} is the RejectedClients string.
                case 1026:
                    return string.Format(roverErrorLogText, parameters.RoverCount, parameters.RejectedClients);
                case 1002:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1023:
                    return string.Format(roverErrorLogText, parameters.RoverCount);
                case 1003:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1004:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1024:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1008:
                    return roverErrorLogText;
                case 1005:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1006:
                    return roverErrorLogText;
                case 1007:
                    return roverErrorLogText;
                case 1009:
                    return roverErrorLogText;
                case 1010:
                    return roverErrorLogText;
                case 1000:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1011:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1012:
                    return roverErrorLogText;
                case 1019:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1020:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1021:
                    return string.Format(roverErrorLogText, usernameToLog);
                // {0} is the rover client host info rather than a user label.
                case 1027:
                    return string.Format(roverErrorLogText, parameters.RoverClientHostInfo);
                case 1013:
                    return roverErrorLogText;
                case 1014:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1015:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1022:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1016:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1017:
                    // {0} is SbcUserId converted to text.
                    return string.Format(roverErrorLogText, parameters.SbcUserId.ToString());
                case 1018:
                    return roverErrorLogText;
                // Cases 1028 to 1032 use CredentialUsername alone when it is non-empty and fall
                // back to Username otherwise, instead of the combined label. {1} here is the host
                // info.
                case 1028:
                    return string.Format(roverErrorLogText,
                        !string.IsNullOrEmpty(parameters.CredentialUsername)
                            ? parameters.CredentialUsername
                            : parameters.Username,
                        parameters.RoverClientHostInfo);
                // {1} is the device token and {2} is the host info.
                case 1029:
                    return string.Format(roverErrorLogText,
                        !string.IsNullOrEmpty(parameters.CredentialUsername)
                            ? parameters.CredentialUsername
                            : parameters.Username, parameters.DeviceToken, parameters.RoverClientHostInfo);
                case 1030:
                    return string.Format(roverErrorLogText,
                        !string.IsNullOrEmpty(parameters.CredentialUsername)
                            ? parameters.CredentialUsername
                            : parameters.Username, parameters.RoverClientHostInfo);
                case 1031:
                    return string.Format(roverErrorLogText,
                        !string.IsNullOrEmpty(parameters.CredentialUsername)
                            ? parameters.CredentialUsername
                            : parameters.Username, parameters.RoverClientHostInfo);
                case 1032:
                    return string.Format(roverErrorLogText,
                        !string.IsNullOrEmpty(parameters.CredentialUsername)
                            ? parameters.CredentialUsername
                            : parameters.Username, parameters.RoverClientHostInfo);
                case 1100:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1101:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1102:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1103:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1114:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1113:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1112:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1104:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1119:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1115:
                    // {1} is Distance, an int; for example, Distance 250 puts "250" in the
                    // message.
                    return string.Format(roverErrorLogText, usernameToLog, parameters.Distance);
                case 1123:
                    return string.Format(roverErrorLogText, usernameToLog, parameters.Distance);
                case 1121:
                    return string.Format(roverErrorLogText, usernameToLog, parameters.Distance);
                case 1122:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1124:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1117:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1125:
                    return roverErrorLogText;
                case 1118:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1120:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1107:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1106:
                    return roverErrorLogText;
                case 1105:
                    // The argument order is DisconnectTime, then the user label, so {0} is the
                    // time and {1} is the user.
                    return string.Format(roverErrorLogText, parameters.DisconnectTime, usernameToLog);
                case 1127:
                    // Called with no arguments, yet the text is still parsed as a format string.
                    // Doubled braces become single, and any {0} placeholder throws
                    // FormatException.
                    return string.Format(roverErrorLogText);
                case 1126:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1128:
                    // Latitude comes first, then longitude, both formatted with the invariant
                    // culture, so the decimal mark is always a period, for example 47.5 rather
                    // than 47,5. {2} and {3} are the target coordinate system name and id.
                    return string.Format(roverErrorLogText,
                        parameters.RoverLatitude.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        parameters.RoverLongitude.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        parameters.TargetCoordinateSystemName,
                        parameters.TargetCoordinateSystemId.ToString());
                case 1116:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1111:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1109:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1110:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1129:
                    return string.Format(roverErrorLogText, usernameToLog);
                case 1108:
                    return roverErrorLogText;
                // Unknown event types get the template back unchanged, the same as the listed
                // pass-through types.
                default:
                    return roverErrorLogText;
            }
        }
    }
}
