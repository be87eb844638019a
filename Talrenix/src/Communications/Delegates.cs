using System.Collections;

namespace Talrenix.Communications
{
    /// <summary>
    /// Event handler whose argument has the given type.
    /// </summary>
    public delegate void TypedEventHandler<T>(object sender, T value);

    /// <summary>
    /// Returns true when the argument is accepted, e.g. a reply wanted by an instruction.
    /// </summary>
    public delegate bool PredicateEventHandler<T>(object sender, T e);

    /// <summary>
    /// Takes a received chunk and returns the objects parsed from it so far.
    /// </summary>
    public delegate IEnumerable BufferEventHandler(object sender, BufferEventArgs e);
}
