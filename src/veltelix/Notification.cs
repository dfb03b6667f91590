namespace veltelix
{
    /// <summary>
    /// Names of the notifications the framework sends through ApplicationFacade.
    /// </summary>
    public static class Notification
    {
        public const string CONNECT = "CONNECT";
    }
}
