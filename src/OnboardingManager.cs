/// <summary>
/// A singleton with no members beyond what Singleton&lt;OnboardingManager&gt; provides.
/// </summary>
public class OnboardingManager : Singleton<OnboardingManager>
{

}
