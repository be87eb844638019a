namespace Talrenix.Utilities
{
    /// <summary>
    /// Result-first function whose last parameter is an out value.
    /// </summary>
    public delegate TResult Func2<TResult, T1, TOut>(T1 a, out TOut b);
    public delegate TResult Func2<TResult, T1, T2, TOut>(T1 a, T2 b, out TOut c);
}

namespace Talrenix.Lpa.Interop
{
    // Result-first counterparts of System.Func, as the interop managers declare their host
    // callbacks. They sit in the managers' own namespace, where they take precedence over System.Func.
    public delegate TResult Func<TResult, T1>(T1 a);
    public delegate TResult Func<TResult, T1, T2>(T1 a, T2 b);
    public delegate TResult Func<TResult, T1, T2, T3>(T1 a, T2 b, T3 c);
}
