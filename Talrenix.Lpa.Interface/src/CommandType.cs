namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// Each value is the ASCII code of one letter, so a command type fits in a single byte on the
    /// wire.
    /// </summary>
    public enum CommandType : byte
    {
        Acknowledge = 65, 	// 'A'
        Read        = 82, 	// 'R'
        Write       = 87, 	// 'W'
        Error       = 69, 	// 'E'
    }
}
