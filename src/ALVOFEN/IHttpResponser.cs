/*
 * Abstract hooks for before a post, a successful session and a failure; each returns BREAK or
 * CONTINUE for its caller to act on.
 */
namespace ALVOFEN
{
    public abstract class IHttpResponser
    {
        public enum HttpResponseResult
        {
            BREAK,
            CONTINUE,
        }

        public abstract HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage);
        public abstract HttpResponseResult OnNotifyResponseSucceed(HttpSession session);
        public abstract HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage sendPackage);
    }
}
