namespace VelriNor
{
    /// <summary>
    /// The steps of LowLevelShutterSequenceScript. Set1 is the first pair each way: shutters 1 and
    /// 3 when opening, 2 and 4 when closing.
    /// </summary>
    public enum ShutterSequnceState
    {
        Inactive,
        BeginOpeningSet1,
        WaitingForSet1ToOpen,
        BeginOpeningSet2,
        WaitingForSet2ToOpen,
        BeginClosingSet1,
        WaitingForSet1ToClose,
        BeginClosingSet2,
        WaitingForSet2ToClose,
    }
}
