namespace veltelix
{
    /// <summary>
    /// Called every frame through ApplicationFacade.Step.
    /// </summary>
    public interface IStep
    {
        void Step();
    }
}
