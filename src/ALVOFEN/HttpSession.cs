/*
 * Holds one HTTP request's state: the package to send, success and failure callbacks, a kill flag,
 * and a stage of Wait, Processing or Completed.
 */
namespace ALVOFEN
{
    public class HttpSession
    {
        public delegate void EventResponseSuccessed(HttpRevPackage revPackge);
        public delegate void EventResponseFailed(string error);
        public enum SessionState
        {
            Wait,
            Processing,
            Completed,
        }
        public EventResponseSuccessed OnResponseSuccessed;
        public EventResponseFailed OnResponseFailed;
        public HttpSendPackage SendPackage;
        public bool IsKilled;
        public SessionState State;
    }
}
