/*
 * A base view that holds a model and ticks its controller's Update each frame when one is set.
 */
using UnityEngine;

public class BaseView : GameBehaviour
{
	public BaseModel Model { get; set; }
	public BaseController Controller { get; set; }

	protected override void Update()
	{
		base.Update();

		if(Controller != null)
		{
			Controller.Update();
		}
	}
}
