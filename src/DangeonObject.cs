/*
 * View base adding a settable Room reference to BaseView.
 */
using UnityEngine;

public class DangeonObject : BaseView
{
	public Room Room { get; set; }
}
