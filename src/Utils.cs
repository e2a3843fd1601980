/*
 * Static helpers used across the game: a global random source kept on a stack, easing curves,
 * per-frame alpha fading for UI and mesh renderers, hierarchy and layer utilities,
 * shader-parameter setters, hex colour parsing and matrix decomposition. Random holds the current
 * generator; PushRandom saves it and installs a new seeded one, and PopRandom restores the saved
 * one, so seeded sections can nest. Most helpers are extension methods that read a value, change
 * one part and write it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Utils    // Утилита
{
	[RuntimeStatic()]
	public static BaseRandom Random
	{
		get;
		private set;
	}


	/// <summary>
	/// Starts a fresh stack and installs a tick-seeded generator; the generator that was current
	/// before becomes the only stacked entry.
	/// </summary>
	public static void Initialize()
	{
		randomStack = new Stack<BaseRandom>();
		PushRandom(Environment.TickCount);
	}
	public static void PushRandom(int seed)
	{
		randomStack.Push(Random);
		Random = new SystemRandom(seed);
	}
	public static void PushRandom()
	{
		PushRandom(Environment.TickCount);
	}
	/// <summary>
	/// With an empty stack the current generator stays in place.
	/// </summary>
	public static void PopRandom()
	{
		if (randomStack.Count > 0)
		{
			Random = randomStack.Pop();
		}
	}



	/// <summary>
	/// Gives Random a value so it is usable before Initialize runs.
	/// </summary>
	static Utils()
	{
		randomStack = new Stack<BaseRandom>();
		Random = new SystemRandom();
	}

	private static float GetAngleCos(Vector2 v1, Vector2 v2)
	{
		// Rounding can push the quotient just outside [-1, 1], where Acos would return NaN, hence
		// the clamp.
		float cos = (v1.x * v2.x + v1.y * v2.y) / (float)( Math.Sqrt(v1.x * v1.x + v1.y * v1.y) * Math.Sqrt(v2.x * v2.x + v2.y * v2.y) );

		if (cos < -1.0f)
		{
			return -1.0f;
		}
		if (cos > 1.0f)
		{
			return 1.0f;
		}
		return cos;
	}
	public static float GetAngle(Vector2 v1, Vector2 v2)
	{
		float a = (float)Math.Acos(GetAngleCos(v1, v2));

		// When this sum is positive the angle is reflected to 2π − a, so results span 0 to 2π; for
		// v1 (1,0) and v2 (0,1) the sum is 1 and a becomes 3π/2.
		if (v1.y * v2.x + v1.x * v2.y > 0.0f)
		{
			a = 2.0f * Mathf.PI - a;
		}

		return a;
	}

	public static float Lerp(float t1, float t2, float s)
	{
		return t1 + s * (t2 - t1);
	}
	/// <summary>
	/// Sine ease-out, fast at the start and slowing at the end; at s = 0.5 it has covered about
	/// 70.7% of the way. The exact checks return the endpoints without rounding.
	/// </summary>
	public static float Serp(float t1, float t2, float s)
	{
		if (s == 1.0f)
		{
			return t2;
		}
		if (s == 0.0f)
		{
			return t1;
		}
		return (t1 + ((float)Math.Sin(s * Math.PI / 2.0)) * (t2 - t1));
	}
	/// <summary>
	/// Ease-in mirror of Serp; on 0 to 1 at s = 0.5 it gives about 0.293.
	/// </summary>
	public static float SerpInv(float t1, float t2, float s)
	{
		return Serp(t2, t1, 1.0f - s);
	}
	/// <summary>
	/// Ease-in-out covering (1 − cos(sπ))/2 of the way: 0.5 at s = 0.5 and about 0.146 at s = 0.25.
	/// </summary>
	public static float Serp2(float t1, float t2, float s)
	{
		if (s == 1.0f)
		{
			return t2;
		}
		if (s == 0.0f)
		{
			return t1;
		}
		return t1 + ((float)Math.Sin(s * Math.PI - Math.PI / 2.0) + 1.0f) * 0.5f * (t2 - t1);
	}
	/// <summary>
	/// Eases all four channels, alpha included, with the same s.
	/// </summary>
	public static Color Serp2(Color c1, Color c2, float s)
	{
		return new Color(Serp2(c1.r, c2.r, s), Serp2(c1.g, c2.g, s), Serp2(c1.b, c2.b, s), Serp2(c1.a, c2.a, s)); 
	}

	public static float Lerp(float t)
	{
		return Lerp(0.0f, 1.0f, t);
	}
	public static float Serp(float t)
	{
		return Serp(0.0f, 1.0f, t);
	}
	public static float SerpInv(float t)
	{
		return SerpInv(0.0f, 1.0f, t);
	}
	public static float Serp2(float t)
	{
		return Serp2(0.0f, 1.0f, t);
	}

	public static void Swap<T>(ref T v1, ref T v2)
	{
		T v3 = v1;
		v1 = v2;
		v2 = v3;
	}


	public static void ClearChildren(this GameObject gameObject)
	{
		ClearChildren(gameObject.transform);
	}
	public static void ClearChildren(this Component component)
	{
		ClearChildren(component.transform);
	}
	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays the same during the loop
	/// and every child is reached; the children remain until then.
	/// </summary>
	public static void ClearChildren(this Transform transform)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
		}
	}

	public static void SetActiveChildren(this GameObject gameObject, bool active)
	{
		SetActiveChildren(gameObject.transform, active);
	}
	public static void SetActiveChildren(this Component component, bool active)
	{
		SetActiveChildren(component.transform, active);
	}
	public static void SetActiveChildren(this Transform transform, bool active)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// With worldPositionStays false by default, the child keeps its local position, rotation and
	/// scale under the new parent.
	/// </summary>
	public static void AddChild(this GameObject gameObject, GameObject child, bool worldPositionStays = false)
	{
		child.transform.SetParent(gameObject.transform, worldPositionStays);
	}
	public static void AddChild(this GameObject gameObject, Component child, bool worldPositionStays = false)
	{
		child.transform.SetParent(gameObject.transform, worldPositionStays);
	}
	public static void AddChild(this Component component, Component child, bool worldPositionStays = false)
	{
		child.transform.SetParent(component.transform, worldPositionStays);
	}
	public static void AddChild(this Component component, GameObject child, bool worldPositionStays = false)
	{
		child.transform.SetParent(component.transform, worldPositionStays);
	}
	


	public static float GetAlpha(this Image image)
	{
		return image.color.a;
	}
	/// <summary>
	/// Returns the alpha it set so the call can be used inside an expression.
	/// </summary>
	public static float SetAlpha(this Image image, float alpha)
	{
		image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
		return alpha;
	}

	public static float GetAlpha(this Text text)
	{
		return text.color.a;
	}
	public static float SetAlpha(this Text text, float alpha)
	{
		text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
		return alpha;
	}

	public static float GetAlpha(this SpriteRenderer sprite)
	{
		return sprite.color.a;
	}
	public static float SetAlpha(this SpriteRenderer sprite, float alpha)
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
		return alpha;
	}

	public static float GetAlpha(this TextMesh textMesh)
	{
		return textMesh.color.a;
	}
	public static float SetAlpha(this TextMesh textMesh, float alpha)
	{
		textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, alpha);
		return alpha;
	}



	/// <summary>
	/// Replaces red, green and blue but keeps the text's current alpha.
	/// </summary>
	public static void SetColorOnly(this Text text, Color color)
	{
		text.color = new Color(color.r, color.g, color.b, text.color.a);
	}



	/// <summary>
	/// Moves alpha by delta/time, clamping at 1 when the step is positive and at 0 otherwise; with
	/// time 0.5 and a frame delta of 0.02 each call adds 0.04, so a full fade takes about half a
	/// second.
	/// </summary>
	public static Color FlowAlpha(Color color, float time, float delta)
	{
		if (delta * time > 0.0f)
		{
			return new Color(color.r, color.g, color.b, Mathf.Min(1.0f, color.a + delta / time));
		}
		return new Color(color.r, color.g, color.b, Mathf.Max(0.0f, color.a + delta / time));
	}

	public static void FlowAlpha(this Image image, float time, float delta)
	{
		image.color = FlowAlpha(image.color, time, delta);
	}
	public static void FlowAlpha(this Image image, float time)
	{
		FlowAlpha(image, time, Time.deltaTime);
	}
	public static void FlowAlpha(this Text text, float time, float delta)
	{
		text.color = FlowAlpha(text.color, time, delta);
	}
	public static void FlowAlpha(this Text text, float time)
	{
		FlowAlpha(text, time, Time.deltaTime);
	}
	/// <summary>
	/// Forces a positive step whatever signs are passed; the DecraseAlpha overloads negate time to
	/// force a negative one.
	/// </summary>
	public static void IncraseAlpha(this Image image, float time, float delta)
	{
		FlowAlpha(image, Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void IncraseAlpha(this Image image, float time)
	{
		IncraseAlpha(image, time, Time.deltaTime);
	}
	public static void IncraseAlpha(this Text text, float time, float delta)
	{
		FlowAlpha(text, Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void IncraseAlpha(this Text text, float time)
	{
		IncraseAlpha(text, time, Time.deltaTime);
	}
	public static void DecraseAlpha(this Image image, float time, float delta)
	{
		FlowAlpha(image, -Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void DecraseAlpha(this Image image, float time)
	{
		DecraseAlpha(image, time, Time.deltaTime);
	}
	public static void DecraseAlpha(this Text text, float time, float delta)
	{
		FlowAlpha(text, -Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void DecraseAlpha(this Text text, float time)
	{
		DecraseAlpha(text, time, Time.deltaTime);
	}

	/// <summary>
	/// Same rule as the colour overload, applied to the colour of each material on the renderer.
	/// </summary>
	public static void FlowAlpha(this MeshRenderer mesh, float time, float delta)
	{
		if (delta * time > 0.0f)
		{
			foreach (Material material in mesh.materials)
			{
				material.color = new Color(material.color.r, material.color.g, material.color.b, Mathf.Min(1.0f, material.color.a + delta / time));
			}
		}
		else
		{
			foreach (Material material in mesh.materials)
			{
				material.color = new Color(material.color.r, material.color.g, material.color.b, Mathf.Max(0.0f, material.color.a + delta / time));
			}
		}
	}
	public static void FlowAlpha(this MeshRenderer mesh, float time)
	{
		FlowAlpha(mesh, time, Time.deltaTime);
	}
	public static void IncraseAlpha(this MeshRenderer mesh, float time, float delta)
	{
		FlowAlpha(mesh, Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void IncraseAlpha(this MeshRenderer mesh, float time)
	{
		IncraseAlpha(mesh, time, Time.deltaTime);
	}
	public static void DecraseAlpha(this MeshRenderer mesh, float time, float delta)
	{
		FlowAlpha(mesh, -Mathf.Abs(time), Mathf.Abs(delta));
	}
	public static void DecraseAlpha(this MeshRenderer mesh, float time)
	{
		DecraseAlpha(mesh, time, Time.deltaTime);
	}


	public static void SetZWrite(this Material material, bool value)
	{
		material.SetInt("_ZWrite", value ? 1 : 0);
	}
	/// <summary>
	/// This setter and the ones after it that name a keyword enable it before setting the value;
	/// none of them disables a keyword, so an effect stays on once used. Both additive setters
	/// share the ADDITIVE_FACTOR keyword.
	/// </summary>
	public static void SetSaturate(this Material material, float value)
	{
		material.EnableKeyword("SATURATE");
		material.SetFloat("_Saturate", value);
	}
	public static void SetAdditiveFactor(this Material material, float value)
	{
		material.EnableKeyword("ADDITIVE_FACTOR");
		material.SetFloat("_AdditiveFactor1", value);
	}
	public static void SetMultiplicativeFactor(this Material material, Color color)
	{
		material.EnableKeyword("MULTIPLICATIVE_FACTOR");
		material.SetColor("_MultiplicativeFactor", color);
	}
	public static void SetSecondAdditiveFactor(this Material material, float value)
	{
		material.EnableKeyword("ADDITIVE_FACTOR");
		material.SetFloat("_AdditiveFactor2", value);
	}
	public static void SetIceFactor(this Material material, float value)
	{
		material.EnableKeyword("ICE_FACTOR");
		material.SetFloat("_IceFactor", value);
	}
	/// <summary>
	/// The rect is packed as xMin, yMin, xMax, yMax into one vector.
	/// </summary>
	public static void SetClipRect(this Material material, Rect value)
	{
		material.EnableKeyword("CLIP_RECT");
		material.SetVector("_clipRect", new Vector4(value.xMin, value.yMin, value.xMax, value.yMax));
	}
	public static void SetTextureMaskColor(this Material material, Color color)
	{
		material.EnableKeyword("COLOR_MASK_TEXTURE");
		material.SetColor("_SecondColor", color);
	}
	public static void SetAlpha(this Material material, float value)
	{
		material.color = new Color(material.color.r, material.color.g, material.color.b, value);
	}

	public static float GetAlpha(this Material material)
	{
		return material.color.a;
	}


	/// <summary>
	/// Characters that are not hex digits count as 0.
	/// </summary>
	private static int GetHexValue(char val)
	{
		switch (val)
		{
			case '0': return 0;
			case '1': return 1;
			case '2': return 2;
			case '3': return 3;
			case '4': return 4;
			case '5': return 5;
			case '6': return 6;
			case '7': return 7;
			case '8': return 8;
			case '9': return 9;
			case 'A':
			case 'a': return 10;
			case 'B':
			case 'b': return 11;
			case 'C':
			case 'c': return 12;
			case 'D':
			case 'd': return 13;
			case 'E':
			case 'e': return 14;
			case 'F':
			case 'f': return 15;
			default: return 0;
		}
	}
	private static float ParseColorComponent(char first, char second)
	{
		return (GetHexValue(first) * 16 + GetHexValue(second)) / (float)255;
	}

	/// <summary>
	/// Reads channel pairs from the first character on, as RRGGBBAA; channels the string is too
	/// short for stay at 1, so "FF0000" is opaque red and "80" gives red about 0.502 with green,
	/// blue and alpha 1.
	/// </summary>
	public static Color ParseColor(string name)
	{
		float r = 1.0f;
		float g = 1.0f;
		float b = 1.0f;
		float a = 1.0f;

		if (name.Length >= 2)
		{
			r = ParseColorComponent(name[0], name[1]);
		}
		if (name.Length >= 4)
		{
			g = ParseColorComponent(name[2], name[3]);
		}
		if (name.Length >= 6)
		{
			b = ParseColorComponent(name[4], name[5]);
		}
		if (name.Length >= 8)
		{
			a = ParseColorComponent(name[6], name[7]);
		}

		return new Color(r, g, b, a);
	}


	public static Vector3 ExtractPosition(this Matrix4x4 m)
	{
		// Column 3.

		return new Vector3(m.m03, m.m13, m.m23);
	}
	/// <summary>
	/// Builds the rotation from the forward (third) and up (second) columns; LookRotation uses only
	/// their directions, so scale in them does not change the result.
	/// </summary>
	public static Quaternion ExtractRotation(this Matrix4x4 m)
	{
		return Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
	}
	/// <summary>
	/// Scale per axis is the length of the matching basis column, so a negative scale comes back
	/// positive.
	/// </summary>
	public static Vector3 ExtractScale(this Matrix4x4 m)
	{
		return new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
	}

	/// <summary>
	/// Writes the matrix as local position, rotation and scale, so it is applied relative to the
	/// parent.
	/// </summary>
	public static void AplyMatrix4x4(this Transform transform, Matrix4x4 m)
	{
		transform.localPosition = m.ExtractPosition();
		transform.localRotation = m.ExtractRotation();
		transform.localScale = m.ExtractScale();
	}

	/// <summary>
	/// With withChildren true the layer is set through the whole hierarchy below by recursion.
	/// </summary>
	public static void SetLayer(this Component component, int layer, bool withChildren)
	{
		component.gameObject.layer = layer;

		if (withChildren)
		{
			for (int i = 0; i < component.transform.childCount; i++)
			{
				SetLayer(component.transform.GetChild(i), layer, withChildren);
			}
		}
	}



	[RuntimeStatic()]
	private static Stack<BaseRandom> randomStack;
}
