// Stand-ins for the device and account services, which can't be had here: sign-in (JGplusCaller),
// local notifications (JNotificationNative), analytics (JGoogleAnalytics) and push
// (PushNotificationsAndroid). Each logs one line for what it does.
using UnityEngine;

/// <summary>Stand-in for the sign-in service.</summary>
public class JGplusCaller : MonoBehaviour
{
	public void CreateGPlusButton(int x, int y) => Debug.Log("Sign-in: button placed at " + x + ", " + y);
}

/// <summary>Stand-in for the device's local notifications.</summary>
public class JNotificationNative : MonoBehaviour
{
	public void SetLocalNotification() => Debug.Log("Notification: local notification scheduled");
}

/// <summary>Stand-in for the analytics service; the scripts call nothing of it.</summary>
public class JGoogleAnalytics : MonoBehaviour
{
}

/// <summary>Stand-in for the push service.</summary>
public class PushNotificationsAndroid : MonoBehaviour
{
	void Start() => Debug.Log("Push: registered for push notifications");
}
