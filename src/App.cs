namespace VelriNor
{
    /// <summary>
    /// What the whole program shares: one ShutterConfig for every window and the TCP server.
    /// </summary>
    static class App
    {
        public static ShutterConfig Config { get; } = new ShutterConfig();
    }
}
