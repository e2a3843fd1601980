/*
 * Timer lengths of the settings, in minutes. The settings keep them as they were set in the
 * editor, and every read of a timer passes through here.
 */
public static class Timer
{
	public static float GetEditorMinutes(float minutes)
	{
		return minutes;
	}
}
