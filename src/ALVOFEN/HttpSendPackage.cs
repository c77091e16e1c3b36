namespace ALVOFEN
{
    /// <summary>
    /// What a caller posts: its own fields in a derived package, the message name that sessions are
    /// killed by, the path after HTTP_HOST_IP, and the package the answer fills.
    /// </summary>
    public class HttpSendPackage : HttpPublicPackage
    {
        public string NetMsg;
        public string Path;
        public HttpRevPackage RevPackage = new HttpRevPackage();
    }
}
