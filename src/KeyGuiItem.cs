/*
 * Exposes a mesh's transform and an Alpha value; setting Alpha stores it and writes it into every
 * material of the mesh renderer, or only stores it when no renderer is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class KeyGuiItem : GameBehaviour {
	[SerializeField]
	private MeshRenderer mesh;

	[SerializeField]
	private Transform meshTransform;

	public Transform MeshTransform {
		get { return this.meshTransform; }
	}

	private float alpha = 1;
	public float Alpha {
		get { return this.alpha; }

		set {
			this.alpha = value;
			if (this.mesh != null) {
				foreach (Material material in this.mesh.materials) {
					Utils.SetAlpha(material, this.alpha);
				}
			}
		}
	}

}
