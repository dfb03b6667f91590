namespace veltelix
{
    /// <summary>
    /// Called once after the managers are created and the Lua entry script has run.
    /// </summary>
    public interface IInit
    {
        void Init();
    }
}
