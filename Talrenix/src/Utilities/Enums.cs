namespace Talrenix.Utilities
{
    /// <summary>
    /// Step or outcome of a model's connection poll, reported through BaseModel.StatusPoll.
    /// </summary>
    public enum PollStatus
    {
        Nonexistent,
        Offline,
        ConnectDisabled,
        ConnectFail,
        Connected,
        Polling,
        PollFail,
        CompleteNoResponse,
        CompleteResponse,
        StatusDetected,
    }

    public enum LogState
    {
        Closed,
        Open,
    }

    /// <summary>
    /// Device validation mode, sent as a number in the VM command.
    /// </summary>
    public enum ValidationMode
    {
        Off = 0,
        On = 1,
    }
}
