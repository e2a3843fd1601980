/*
 * Torch hung on a room wall, facing into the room from the given side.
 */
using System;

[Serializable]
public class TorchModel : DangeonObjectModel
{
	private TorchOrientation orientation;

	public TorchModel(TorchOrientation orientation) { this.orientation = orientation; }

	public TorchOrientation Orientation { get { return orientation; } }
}
