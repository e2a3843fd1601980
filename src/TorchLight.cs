/// <summary>
/// A GameBehaviour whose Awake only runs the base setup.
/// </summary>
public class TorchLight : GameBehaviour
{
	protected override void Awake()
	{
		base.Awake();
	}
}
