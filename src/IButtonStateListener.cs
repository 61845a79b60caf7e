/// <summary>
/// Contract for objects that are notified when a button is pressed and released.
/// </summary>
public interface IButtonStateListener
{
	void OnPress();
	void OnRelease();
}
