namespace ALVOFEN
{
    /// <summary>
    /// Marks what the network passes: the packages sent and received.
    /// </summary>
    public interface INetPackage
    {
    }
}
