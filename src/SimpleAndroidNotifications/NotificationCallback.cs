/*
 * Carries a notification's numeric id and its string data payload.
 */
namespace SimpleAndroidNotifications
{
	public class NotificationCallback
	{

		public int Id;
		public string Data;
	}
}
