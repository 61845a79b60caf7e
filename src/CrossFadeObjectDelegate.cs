/// <summary>
/// Callback signature that takes one float factor and returns nothing.
/// </summary>
public delegate void CrossFadeObjectDelegate(float currentFactor);
