/*
 * Editor-only debug text gathered on the game object. Clear empties it.
 */
using System.Text;
using UnityEngine;

public class DebugInfo : MonoBehaviour
{
	private StringBuilder text = new StringBuilder();

	public void Clear()
	{
		text.Length = 0;
	}
}
