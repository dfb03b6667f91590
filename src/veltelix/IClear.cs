namespace veltelix
{
    /// <summary>
    /// Releases what an object holds, when it goes back to a pool or the game resets.
    /// </summary>
    public interface IClear
    {
        void Clear();
    }
}
