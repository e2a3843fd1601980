/*
 * One icon of the buff stack: the scroll it stands for, its remaining count, its sprite and an
 * eased height that BufIcons retargets as the stack changes. Once CanDestroy is set the icon
 * removes its object.
 */
using UnityEngine;

public class BufIcon : GameBehaviour
{
	private FloatValue y;

	public ScrollSettings Scroll { get; set; }

	public int Count { get; set; }

	public Sprite Sprite { get; set; }

	public bool CanDestroy { get; set; }

	/// <summary>
	/// Height of the icon in the stack: BeginValue places it at once, EndValue eases it there.
	/// </summary>
	public FloatValue Y
	{
		get { return y; }
	}

	protected override void Awake()
	{
		base.Awake();

		y = new FloatValue(0, 0.25f);
	}

	protected override void Update()
	{
		base.Update();

		if (CanDestroy)
		{
			Destroy(gameObject);
		}
	}
}
