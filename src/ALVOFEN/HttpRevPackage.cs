namespace ALVOFEN
{
    /// <summary>
    /// What an answer fills: a caller's derived package declares the fields it expects.
    /// </summary>
    public class HttpRevPackage : HttpPublicPackage
    {
    }
}
