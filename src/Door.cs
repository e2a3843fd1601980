/*
 * Door view that glows while highlighted, fades its key once the DoorModel is open and shows
 * usedSprite once it is used. A door can link to its counterpart, which mirrors its highlight
 * flag.
 */
using UnityEngine;

public class Door : Block
{
	[SerializeField]
	private SpriteRenderer door;
	[SerializeField]
	private SpriteRenderer key;
	[SerializeField]
	private Sprite usedSprite;
	private Sprite unusedSprite;
	private float lastAdditiveFactor;
	private bool isHilight;
	private Door nextDoor;
	private bool isUsed;
	private float glow;

	public DoorModel Model
	{
		get { return base.Model as DoorModel; }
	}

	public bool IsHilight
	{
		get { return isHilight; }
		set
		{
			// Writes the partner's field directly, so the change does not echo back.
			isHilight = value;
			if (nextDoor != null)
				nextDoor.isHilight = value;
		}
	}

	public Door NextDoor
	{
		get { return nextDoor; }
		set
		{
			// Relinking clears the old partner's highlight and copies this door's state to the new
			// one.
			if (nextDoor != null)
				nextDoor.isHilight = false;
			nextDoor = value;
			if (nextDoor != null)
				nextDoor.isHilight = isHilight;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// A material of its own per door keeps the additive factor off other sprites.
		door.material = new Material(Game.Shaders.Sprites);
		unusedSprite = door.sprite;
	}

	private void UpdateUsed()
	{
	}

	protected override void Update()
	{
		base.Update();
		if (IsHilight)
		{
			glow = Mathf.Min(1f, glow + Time.deltaTime);
		}
		else
		{
			glow = Mathf.Max(0f, glow - Time.deltaTime);
		}
		// glow ramps between 0 and 1 over one second and scales a sine pulse. The shader is
		// updated only when the factor changes.
		var additiveFactor = (Mathf.Sin(Time.time * 5) + 1) * 0.5f * glow;
		if (additiveFactor != lastAdditiveFactor)
		{
			Utils.SetAdditiveFactor(door.material, additiveFactor);
			lastAdditiveFactor = additiveFactor;
		}

		if (key != null)
		{
			// An open door fades its key by one alpha unit per second; a closed one keeps it fully
			// opaque.
			if (Model.IsOpen)
				key.color = new Color(key.color.r, key.color.g, key.color.b, Mathf.Max(0f, key.color.a - Time.deltaTime));
			else
				key.color = new Color(key.color.r, key.color.g, key.color.b, Mathf.Max(1f, key.color.a - Time.deltaTime));
		}

		// The sprite swaps only when IsUsed changes; without a usedSprite the original stays.
		if (isUsed != Model.IsUsed)
		{
			isUsed = Model.IsUsed;
			if (isUsed && usedSprite != null)
				door.sprite = usedSprite;
			else
				door.sprite = unusedSprite;
		}
	}
}
