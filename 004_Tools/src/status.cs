namespace Tools
{
    /// <summary>
    /// General outcome of an operation; ABORT is kept distinct from ERROR.
    /// </summary>
    public enum status
    {
        ERROR,
        ABORT,
        SUCCESS
    }

}
