/*
 * Draws flat projected shadows after the camera renders. Each registered mesh and skinned mesh is
 * projected from Game.Light onto the plane z = 900, facing -z, and drawn with the assigned
 * material in black at the mesh's own alpha. Meshes are kept in parallel lists, meshes with
 * meshFilters and skinnedMeshes with bakeMeshes, so Add and Remove change both lists at the same
 * index. VillageMode and DangeonMode move the quad and switch its depth writing and sorting layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShadowCamera : GameBehaviour
{
	[SerializeField] private Material material;
	[SerializeField] private MeshRenderer quad;
	private List<MeshFilter> meshFilters = new List<MeshFilter>();
	private List<MeshRenderer> meshes = new List<MeshRenderer>();
	private List<SkinnedMeshRenderer> skinnedMeshes = new List<SkinnedMeshRenderer>();
	private List<Mesh> bakeMeshes = new List<Mesh>();

	/// <summary>
	/// Builds the matrix that projects a point onto the plane through panelPosition with normal
	/// panelNormal; points already on the plane map to themselves.
	/// </summary>
	private static Matrix4x4 GetShadowMatrix(Light light, Vector3 panelPosition, Vector3 panelNormal)
	{
		Matrix4x4 shadowMatrix = new Matrix4x4();
		Vector3 lightPosOrDir, panelNormalNeg, panelPos;
		float d, nl;

		switch (light.type)
		{
			// Projects along the ray from the light's position, and the w of the result carries
			// the perspective divide. With the light at the origin and the plane at z = 900, the
			// point (1, 0, 450) maps to (900, 0, 405000, 450), which divides to (2, 0, 900).
			case LightType.Point:
				lightPosOrDir = light.transform.position; // light position: for point lights
				panelNormalNeg = -panelNormal; // panel normal direction: (-x, -y, -z)
				panelPos = panelPosition; // panel position
				nl = Vector3.Dot(lightPosOrDir, panelNormalNeg);
				d = Vector3.Dot(panelPos, panelNormalNeg) - nl;
				shadowMatrix[0, 0] = lightPosOrDir.x * panelNormalNeg.x + d;
				shadowMatrix[1, 0] = lightPosOrDir.y * panelNormalNeg.x;
				shadowMatrix[2, 0] = lightPosOrDir.z * panelNormalNeg.x;
				shadowMatrix[3, 0] = panelNormalNeg.x;
				shadowMatrix[0, 1] = lightPosOrDir.x * panelNormalNeg.y;
				shadowMatrix[1, 1] = lightPosOrDir.y * panelNormalNeg.y + d;
				shadowMatrix[2, 1] = lightPosOrDir.z * panelNormalNeg.y;
				shadowMatrix[3, 1] = panelNormalNeg.y;
				shadowMatrix[0, 2] = lightPosOrDir.x * panelNormalNeg.z;
				shadowMatrix[1, 2] = lightPosOrDir.y * panelNormalNeg.z;
				shadowMatrix[2, 2] = lightPosOrDir.z * panelNormalNeg.z + d;
				shadowMatrix[3, 2] = panelNormalNeg.z;
				shadowMatrix[0, 3] = -lightPosOrDir.x * (d + nl);
				shadowMatrix[1, 3] = -lightPosOrDir.y * (d + nl);
				shadowMatrix[2, 3] = -lightPosOrDir.z * (d + nl);
				shadowMatrix[3, 3] = -nl;
				break;
			// Spot lights are treated like directional ones, using only the forward direction, so
			// every point moves parallel to it until it reaches the plane. With forward (0, 0, 1)
			// and the plane at z = 900, the point (3, 1, 400) maps to (3, 1, 900).
			case LightType.Spot:
			case LightType.Directional:
				lightPosOrDir = light.transform.forward; // light direction: for spot and directional lights
				panelNormalNeg = -panelNormal; // panel normal direction: (-x, -y, -z)
				panelPos = panelPosition; // panel position
				nl = Vector3.Dot(lightPosOrDir, panelNormalNeg);
				d = Vector3.Dot(panelPos, panelNormalNeg);
				shadowMatrix[0, 0] = nl - panelNormalNeg.x * lightPosOrDir.x;
				shadowMatrix[1, 0] = -panelNormalNeg.x * lightPosOrDir.y;
				shadowMatrix[2, 0] = -panelNormalNeg.x * lightPosOrDir.z;
				shadowMatrix[3, 0] = 0;
				shadowMatrix[0, 1] = -panelNormalNeg.y * lightPosOrDir.x;
				shadowMatrix[1, 1] = nl - panelNormalNeg.y * lightPosOrDir.y;
				shadowMatrix[2, 1] = -panelNormalNeg.y * lightPosOrDir.z;
				shadowMatrix[3, 1] = 0;
				shadowMatrix[0, 2] = -panelNormalNeg.z * lightPosOrDir.x;
				shadowMatrix[1, 2] = -panelNormalNeg.z * lightPosOrDir.y;
				shadowMatrix[2, 2] = nl - panelNormalNeg.z * lightPosOrDir.z;
				shadowMatrix[3, 2] = 0;
				shadowMatrix[0, 3] = d * lightPosOrDir.x;
				shadowMatrix[1, 3] = d * lightPosOrDir.y;
				shadowMatrix[2, 3] = d * lightPosOrDir.z;
				shadowMatrix[3, 3] = nl;
				break;
		}
		return shadowMatrix;
	}



	/// <summary>
	/// Starts in village mode until DangeonMode is called.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		VillageMode();
	}



	public void VillageMode()
	{
		quad.material.SetInt("_ZWrite", 0);
		quad.sortingLayerName = "Default";
		quad.transform.localPosition = new Vector3(-120, -109, 250);
		quad.transform.localEulerAngles = new Vector3(75, 0, -20);
	}

	public void DangeonMode()
	{
		quad.material.SetInt("_ZWrite", 1);
		quad.sortingLayerName = "Shadow";
		quad.transform.localPosition = new Vector3(0, 0, 903);
		quad.transform.localEulerAngles = new Vector3(0, 0, 0);
	}



	public void Add(MeshRenderer mesh)
	{
		// A renderer without a MeshFilter is not added, since drawing needs its mesh.
		MeshFilter meshFilter = mesh.GetComponent<MeshFilter>();

		if (meshFilter != null)
		{
			meshes.Add(mesh);
			meshFilters.Add(meshFilter);
		}
	}

	public void Add(SkinnedMeshRenderer mesh)
	{
		skinnedMeshes.Add(mesh);
		// Each skinned mesh gets its own Mesh, which it is baked into every frame.
		bakeMeshes.Add(new Mesh());
	}

	public void Remove(MeshRenderer mesh)
	{
		var index = meshes.IndexOf(mesh);

		if (index >= 0)
		{
			meshes.RemoveAt(index);
			meshFilters.RemoveAt(index);
		}
	}

	public void Remove(SkinnedMeshRenderer mesh)
	{
		var index = skinnedMeshes.IndexOf(mesh);

		if (index >= 0)
		{
			skinnedMeshes.RemoveAt(index);
			Destroy(bakeMeshes[index]);
			bakeMeshes.RemoveAt(index);
		}
	}



	/// <summary>
	/// Unity calls this after the camera finishes rendering, so the shadows draw over that frame.
	/// Inactive objects and fully transparent materials are skipped. SetPass runs before each draw
	/// so that the changed color takes effect.
	/// </summary>
	private void OnPostRender()
	{
		Matrix4x4 shadowMatrix = GetShadowMatrix(Game.Light, new Vector3(0, 0, 900), new Vector3(0, 0, -1));

		for (int i = 0; i < meshes.Count; i++)
		{
			MeshRenderer mesh = meshes[i];

			if (mesh.gameObject.activeInHierarchy)
			{
				if (mesh.material.color.a > 0)
				{
					MeshFilter meshFilter = meshFilters[i];
					material.color = new Color(0, 0, 0, mesh.material.color.a);
					material.SetPass(0);
					Graphics.DrawMeshNow(meshFilter.mesh, shadowMatrix * meshFilter.transform.localToWorldMatrix);
				}
			}
		}

		for (int i = 0; i < skinnedMeshes.Count; i++)
		{
			SkinnedMeshRenderer skinnedMesh = skinnedMeshes[i];

			if (skinnedMesh.gameObject.activeInHierarchy)
			{
				if (skinnedMesh.material.color.a > 0)
				{
					Mesh bakeMesh = bakeMeshes[i];
					skinnedMesh.BakeMesh(bakeMesh);
					material.color = new Color(0, 0, 0, skinnedMesh.material.color.a);
					material.SetPass(0);
					// The extra matrix divides the transform's lossy scale back out, so the baked
					// mesh is placed with the transform's position and rotation but not its scale.
					Graphics.DrawMeshNow(bakeMesh, shadowMatrix * skinnedMesh.transform.localToWorldMatrix * Matrix4x4.TRS(new Vector3(), Quaternion.identity, new Vector3(1 / skinnedMesh.transform.lossyScale.x, 1 / skinnedMesh.transform.lossyScale.y, 1 / skinnedMesh.transform.lossyScale.z)));
				}
			}
		}
	}
}
