using Xamarin.Forms;

namespace ArabicCalculator.Services
{
    /// <summary>
    /// Hands analytics events to the platform's IEventTracker.
    /// </summary>
    public class Firebase
    {
        public void SendEvent(string eventId, string paramName, string value) =>
            DependencyService.Get<IEventTracker>().SendEvent(eventId, paramName, value);
    }
}
