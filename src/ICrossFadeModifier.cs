/// <summary>
/// Contract for a cross-fade modifier that callers can halt through Stop.
/// </summary>
public interface ICrossFadeModifier
{
    void Stop();
}
