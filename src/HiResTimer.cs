namespace DormeNix
{
    /// <summary>
    /// Declares no members, so instances hold no state and do nothing.
    /// </summary>
    public class HiResTimer
    {
    }
}
