using UnityEngine;

/// <summary>
///       Interface for custom event activation scripts
/// </summary>
public interface ICustomEventReceiver {
    /// <summary>
    ///    Test method for custom events (via code)
    /// </summary>
	void CheckForIllegalCustomEvents();

    /// <summary>
    ///    Custom event implementation
    /// </summary>
    /// <param name="customEventName">custom event name</param>
    /// <param name="originPoint">origin point of custom event</param>
    void ReceiveEvent(string customEventName, Vector3 originPoint);

    /// <summary>
    ///     Test method for custom events before applying them
    /// </summary>
    /// <param name="customEventName"></param>
    bool SubscribesToEvent(string customEventName);

    /// <summary>
    ///     Receiver registration for custom event broadcasts
    /// </summary>
	void RegisterReceiver();
    
    /// <summary>
    ///       Receiver deregistration for custom event broadcasts
    /// </summary>
    void UnregisterReceiver();
}
