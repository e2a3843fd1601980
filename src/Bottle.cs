/*
 * Tints a bottle to its scroll colour type: after the base Start, every material on the mesh gets
 * the mapped colour as its texture mask colour.
 */
using UnityEngine;

public class Bottle : Scroll
{
	/// <summary>
	/// Only the bottle colour types listed here are mapped; any other type falls back to white.
	/// </summary>
	private Color GetColor(ScrollSettings.ColorType color)
	{
		switch(color)
		{
			case(ScrollSettings.ColorType.RedBottle):
				return Utils.ParseColor("b5332a");
			case(ScrollSettings.ColorType.BluePurple):
				return Utils.ParseColor("4b2c93");
			case(ScrollSettings.ColorType.Crimson):
				return Utils.ParseColor("b3284f");
			case(ScrollSettings.ColorType.Brown):
				return Utils.ParseColor("914326");
			case(ScrollSettings.ColorType.BrireraRed):
				return Utils.ParseColor("cb1717");
			case(ScrollSettings.ColorType.BrireraYellow):
				return Utils.ParseColor("f2c800");
			case(ScrollSettings.ColorType.BrireraBlue):
				return Utils.ParseColor("0064eb");
			case(ScrollSettings.ColorType.BrireraGreen):
				return Utils.ParseColor("0a9700");
		}

		return Color.white;
	}

	protected override void Start()
	{
		base.Start();

		// Skipped when there is no mesh or model. The cast expects bottle settings to be
		// ScrollSettings.
		if(Mesh != null && Model != null)
		{
			Color color = GetColor((Model.ItemSettings as ScrollSettings).Color);
			foreach(Material material in Mesh.materials)
			{
				Utils.SetTextureMaskColor(material, color);
			}
		}
	}
}
