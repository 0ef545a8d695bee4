/*
 * Sends tracking events by id, either alone, with one named parameter, or with a parameter
 * dictionary.
 */
using System.Collections.Generic;

namespace ArabicCalculator
{
    public interface IEventTracker
    {
        void SendEvent(string eventId);

        void SendEvent(string eventId, string paramName, string value);
        void SendEvent(string eventId, IDictionary<string, string> parameters);
    }
}
