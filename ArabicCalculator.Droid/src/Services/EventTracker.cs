/*
 * The two shorter overloads pack their arguments into a dictionary for the third one. That
 * overload copies each pair into a Bundle and logs it under eventId, using the FirebaseAnalytics
 * instance for the application context.
 */
using System.Collections.Generic;
using Android.OS;
using Firebase.Analytics;

namespace ArabicCalculator.Droid.Services
{
    /// <summary>
    /// Sends the app's events to Firebase Analytics, each parameter as a string.
    /// </summary>
    public class EventTracker : IEventTracker
    {
        /// <summary>
        /// An event with no parameters is still logged, with an empty bundle.
        /// </summary>
        public void SendEvent(string eventId) => SendEvent(eventId, new Dictionary<string, string>());

        public void SendEvent(string eventId, string paramName, string value) =>
            SendEvent(eventId, new Dictionary<string, string> { { paramName, value } });

        public void SendEvent(string eventId, IDictionary<string, string> parameters)
        {
            var bundle = new Bundle();
            foreach (var parameter in parameters)
                bundle.PutString(parameter.Key, parameter.Value);
            FirebaseAnalytics.GetInstance(Android.App.Application.Context).LogEvent(eventId, bundle);
        }
    }
}
