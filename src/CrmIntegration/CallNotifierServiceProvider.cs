using System;
namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets the plugin host call this object by reference across
    /// an application domain or remoting boundary.
    /// </summary>
    public class CallNotifierServiceProvider : MarshalByRefObject
    {
        /// <summary>
        /// Only the exact string "I" means inbound; any other value, including null, empty or
        /// lowercase "i", is treated as outbound.
        /// </summary>
        public void NotifyCallArrival(string contactNumber, string callType, string callId)
        {
            // Convert string callType to CallTypes and invoke the notification logic
            CallTypes callTypeEnum = callType == "I" ? CallTypes.Inbound : CallTypes.Outbound;
            CallNotificationManager.NotifyCallArrival(contactNumber, callTypeEnum, callId);
        }

        public void NotifyCallConnected(string callType, string callId)
        {
            // Convert string callType to CallTypes and invoke the notification logic
            CallTypes callTypeEnum = callType == "I" ? CallTypes.Inbound : CallTypes.Outbound;
            CallNotificationManager.NotifyCallConnected(callTypeEnum, callId);
        }

        public void NotifyCallEnded(string callType, string callId)
        {
            // Convert string callType to CallTypes and invoke the notification logic
            CallTypes callTypeEnum = callType == "I" ? CallTypes.Inbound : CallTypes.Outbound;
            CallNotificationManager.NotifyCallEnded(callTypeEnum, callId);
        }

        /// <summary>
        /// The menu text is passed through unchanged, with no check for null or empty.
        /// </summary>
        public void NotifyMenuSelection(string selectedMenu)
        {
            CallNotificationManager.NotifyMenuSelection(selectedMenu);
        }

    }
}
