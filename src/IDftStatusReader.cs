namespace checkCIF_DFT
{
    /// <summary>
    /// Reads the status of a running calculation from its output; Update is called on every poll.
    /// </summary>
    /// <typeparam name="T">The type of status information.</typeparam>
    internal interface IDftStatusReader<T>
    {
        T Status { get; }
        bool IsFinished { get; }
        void Update();
    }
}
