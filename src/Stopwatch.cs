/*
 * Adds a one-call restart that clears elapsed time, then starts timing again.
 */
using System.Diagnostics;

public class Stopwatch : System.Diagnostics.Stopwatch
{
    public void ResetAndStart()
    {
        base.Reset();
        base.Start();
    }
}
