/*
 * Relays call events (arrival, connection, end and menu selection) from static raise methods to
 * the handlers subscribed to the matching static events. Because everything is static, all code in
 * the process shares one handler list per event, and a handler only runs for raises made after it
 * subscribes.
 */
namespace SOLLAVEX.CRM
{
    public class CallNotificationManager
    {
        // Static events for each call notification type
        public static event CallArrivedNotificationHandler OnCallArrived;
        public static event CallConnectedNotificationHandler OnCallConnected;
        public static event CallEndedNotificationHandler OnCallEnded;
        public static event MenuSelectionNotificationHandler OnMenuSelection;

        // Define delegates for each event type
        public delegate void CallArrivedNotificationHandler(string contactNumber, CallTypes callType, string callId);
        public delegate void CallConnectedNotificationHandler(CallTypes callType, string callId);
        public delegate void CallEndedNotificationHandler(CallTypes callType, string callId);
        public delegate void MenuSelectionNotificationHandler(string selectedMenu);

        // Static methods to raise the events
        public static void NotifyCallArrival(string contactNumber, CallTypes callType, string callId)
        {
            // With no subscribers the event is null, and invoking it would throw, so raising with
            // nobody listening does nothing.
            if (OnCallArrived != null)
            {
                // Subscribed handlers run synchronously on the caller's thread in subscription
                // order; if one throws, later ones are skipped and the exception reaches the
                // caller.
                OnCallArrived(contactNumber, callType, callId);
            }
        }

        public static void NotifyCallConnected(CallTypes callType, string callId)
        {
            if (OnCallConnected != null)
            {
                OnCallConnected(callType, callId);
            }
        }

        public static void NotifyCallEnded(CallTypes callType, string callId)
        {
            if (OnCallEnded != null)
            {
                OnCallEnded(callType, callId);
            }
        }

        /// <summary>
        /// The menu text is passed through unchanged.
        /// </summary>
        public static void NotifyMenuSelection(string selectedMenu)
        {
            if (OnMenuSelection != null)
            {
                OnMenuSelection(selectedMenu);
            }
        }
    }
}
