/*
 * Parses the XML animation descriptions in a TextAsset into per-asset data, which a static cache
 * shares between renderers. It then cuts each sprite piece out of the sheet textures as a Unity
 * sprite. While isPlaying is set, each Update adds elapsed time to a tick counter, and the counter
 * maps to a frame index through the animation's FPS and loop style. Showing a frame lays out
 * pooled child SpriteRenderers, one per piece, and with an outline set it adds four more copies
 * offset left, right, down and up. Init must run first, since every drawing method does nothing
 * while data is null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public class PackedAnimationRenderer : MonoBehaviour
{
	/// <summary>
	/// One rectangular piece of a frame: Left/Top is its offset inside the frame, and the Texture
	/// fields give its region in sheet image ImageIndex, with Top measured downward from the
	/// image's top edge; Object is filled by Initialize and stays null for an out-of-range index.
	/// </summary>
	private class Sprite {
		public float Left;
		public float Top;
		public float TextureLeft;
		public float TextureTop;
		public float TextureWidth;
		public float TextureHeight;
		public int ImageIndex;
		public UnityEngine.Sprite Object;

		public float Width { get { return TextureWidth; } }
		public float Height { get { return TextureHeight; } }
		public float Right { get { return Left + Width; } }
		public float Bottom { get { return Top + Height; } }
		public float TextureRight { get { return TextureLeft + TextureWidth; } }
		public float TextureBottom { get { return TextureTop + TextureHeight; } }
	}

	private class Frame {
		public List<Sprite> Sprites = new List<Sprite>();
	}

	private enum PackedAnimationType {
		Forward,
		PingPong,
		Backward,
		PongPing
	}

	private class AnimationData {
		public Rect bounds;

		public string Name { get; private set; }
		public float FPS { get; private set; }
		public PackedAnimationType Type { get; private set; }
		public int CenterX { get; private set; }
		public int CenterY { get; private set; }
		public float PixelsPerUnit { get; private set; }

		public List<Frame> Frames { get; private set; }

		public AnimationData () {
			Name = string.Empty;
			FPS = 10f;
			Type = PackedAnimationType.Forward;
			Frames = new List<Frame>();
			CenterX = CenterY = 0;
			PixelsPerUnit = 1f;
		}

		/// <summary>
		/// Reads the attributes of the current Animation element, then consumes its child nodes up
		/// to the matching end tag, so the caller's read loop resumes after this animation.
		/// </summary>
		public AnimationData (XmlTextReader xml) : this () {
			for (int i = 0; i < xml.AttributeCount; i++) {
				xml.MoveToAttribute(i);

				switch (xml.Name) {
				case "Name":
					Name = xml.Value;
					// Keeps only the text after the first backslash, e.g. "sheet\run" becomes
					// "run", and that result is the lookup key.
					int index = Name.IndexOf('\\');
					if (index >= 0)
						Name = Name.Substring(index + 1);
					break;
				case "Delay":
					// Delay is milliseconds per frame, so a Delay of 100 gives 10 FPS.
					FPS = 1000f / System.Convert.ToInt32(xml.Value);
					break;
				case "Type":
					// An unrecognised value keeps the Forward default, and the XML value "Reverse"
					// maps to Backward.
					switch (xml.Value) {
					case "Forward":
						Type = PackedAnimationType.Forward;
						break;
					case "PingPong":
						Type = PackedAnimationType.PingPong;
						break;
					case "PongPing":
						Type = PackedAnimationType.PongPing;
						break;
					case "Reverse":
						Type = PackedAnimationType.Backward;
						break;
					}
					break;
				}
			}

			xml.MoveToElement();
			string endTag = xml.Name;

			// A self-closing element has no end tag to wait for, so it yields an animation with no
			// frames.
			if (xml.IsEmptyElement)
				return;

			int mx = 0, my = 0;

			while (xml.Read()) {
				if (xml.NodeType == XmlNodeType.Element) {
					switch (xml.Name) {
					case "Frame":
						// Sprite elements attach to the most recently added Frame, so every Sprite
						// must come after a Frame element.
						Frames.Add(new Frame());
						break;
					case "Sprite":
						Sprite sprite = new Sprite();
						for (int i = 0; i < xml.AttributeCount; i++) {
							xml.MoveToAttribute(i);

							switch (xml.Name) {
							case "Left":
								sprite.TextureLeft = System.Convert.ToSingle(xml.Value);
								break;
							case "Top":
								sprite.TextureTop = System.Convert.ToSingle(xml.Value);
								break;
							case "Width":
								sprite.TextureWidth = System.Convert.ToSingle(xml.Value);
								break;
							case "Height":
								sprite.TextureHeight = System.Convert.ToSingle(xml.Value);
								break;
							case "X":
								sprite.Left = System.Convert.ToSingle(xml.Value);
								break;
							case "Y":
								sprite.Top = System.Convert.ToSingle(xml.Value);
								break;
							case "RealWidth":
								// RealWidth and RealHeight are maxed over every sprite of every
								// frame, and half of each becomes the pivot; a largest RealWidth
								// of 65 gives CenterX 32 by integer division.
								mx = System.Math.Max(mx, System.Convert.ToInt32(xml.Value));
								break;
							case "RealHeight":
								my = System.Math.Max(my, System.Convert.ToInt32(xml.Value));
								break;
							case "Image":
								sprite.ImageIndex = System.Convert.ToInt32(xml.Value);
								break;
							}
						}
						Frames[Frames.Count - 1].Sprites.Add(sprite);
						break;
					}
				} else if (xml.NodeType == XmlNodeType.EndElement && xml.Name == endTag)
					break;
			}

			CenterX = mx / 2;
			CenterY = my / 2;
			// Bounds is the union of all sprite rectangles in frame pixel space, where Top grows
			// downward.
			float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
			foreach (Frame frame in Frames) {
				foreach (Sprite sprite in frame.Sprites) {
					left = System.Math.Min(System.Math.Min(left, sprite.Left), sprite.Right);
					right = System.Math.Max(System.Math.Max(right, sprite.Left), sprite.Right);
					top = System.Math.Min(System.Math.Min(top, sprite.Top), sprite.Bottom);
					bottom = System.Math.Max(System.Math.Max(bottom, sprite.Top), sprite.Bottom);
				}
			}
			bounds = new Rect(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Builds the Unity sprites from the sheet regions and takes PixelsPerUnit from the first
		/// sheet; with a null or empty array the Objects stay null and the scale stays at 1.
		/// </summary>
		public void Initialize (UnityEngine.Sprite[] sprites) {
			if (sprites == null || sprites.Length == 0)
				return;

			PixelsPerUnit = sprites[0].pixelsPerUnit;

			foreach (Frame frame in Frames) {
				foreach (Sprite sprite in frame.Sprites) {
					if (sprite.ImageIndex >= 0 && sprite.ImageIndex < sprites.Length) {
						Texture2D texture = sprites[sprite.ImageIndex].texture;
						// Unity texture rects count from the bottom, so the top-based region is
						// flipped: on a 256-high texture, Top 10 and Height 20 give y 226. The
						// pivot (0,1) is the top-left corner, which matches placement by Left/Top.
						sprite.Object = UnityEngine.Sprite.Create(texture, new Rect(sprite.TextureLeft, texture.height - sprite.TextureTop - sprite.TextureHeight, sprite.TextureWidth, sprite.TextureHeight), new Vector2(0f, 1f), PixelsPerUnit);
					} else {
						sprite.Object = null;
					}
				}
			}
		}
		
	}

	private class AnimationInfo {

		/// <summary>
		/// Parses every Animation element in the document; names must be unique, because
		/// SortedList.Add throws on a duplicate key.
		/// </summary>
		public AnimationInfo (TextAsset textAsset) {
			Animations = new SortedList<string, AnimationData>();

			XmlTextReader xml = new XmlTextReader(new StringReader(textAsset.text));
			// With a null XmlResolver the reader does not fetch external resources referenced by
			// the XML.
			xml.XmlResolver = null;

			while (xml.Read()) {
				if (xml.NodeType == XmlNodeType.Element && xml.Name == "Animation") {
					AnimationData animation = new AnimationData(xml);
					Animations.Add(animation.Name, animation);
				}
			}

			xml.Close();
		}
		
		public SortedList<string, AnimationData> Animations { get; private set; }
	}

	private static Material outlineMaterial = null;
	private static Material defaultMaterial = null;

	/// <summary>
	/// Keyed by TextAsset instance ID and shared by all renderers; entries are only ever added
	/// here, so an asset is parsed on its first use only.
	/// </summary>
	private static SortedList<int, AnimationInfo> animations = new SortedList<int, AnimationInfo>();

	private static AnimationInfo GetAnimationInfo (TextAsset textAsset) {
		if (textAsset == null) {
			return null;
		}

		AnimationInfo info;
		int key = textAsset.GetInstanceID ();
		if (key == 0) {
			return null;
		}

		if (!animations.TryGetValue(key, out info)) {
			info = new AnimationInfo(textAsset);
			animations.Add(textAsset.GetInstanceID(), info);
		}

		return info;
	}

	/// <summary>
	/// Returns the animation names in sorted key order, or an empty array when the asset is null.
	/// </summary>
	public static string[] GetAnimationNames (TextAsset textAsset) {
		AnimationInfo info = GetAnimationInfo(textAsset);

		if (info == null) {
			return new string[0];
		}

		string[] names = new string[info.Animations.Count];
		for (int i = 0; i < info.Animations.Count; i++) {
			names[i] = info.Animations.Keys[i];
		}

		return names;
	}

	[SerializeField]
	private UnityEngine.Sprite[] _sprites;
	[SerializeField]
	private TextAsset _animation;
	[SerializeField]
	private string _name = string.Empty;
	[SerializeField]
	private bool _flipX;
	[SerializeField]
	private bool _flipY;
	[SerializeField]
	private Color _color = Color.white;
	[SerializeField]
	private float _outlineWidth;
	[SerializeField]
	private Color _outlineColor = new Color(1f, 1f, 1f, 1f);
	
	private AnimationData data;

	/// <summary>
	/// Setting ticks redraws at once, independent of isPlaying.
	/// </summary>
	public float ticks {
		get { return _ticks; }
		set {
		    if (_ticks != value) {
		        _ticks = value;
		        
		        UpdateFrame();
		    }
		}
	}
	private float _ticks;

	public bool isPlaying = true;
	private List<SpriteRenderer> sprites = new List<SpriteRenderer>();

	/// <summary>
	/// Stays -1 until a frame has been shown, so the first UpdateFrame always draws.
	/// </summary>
	private int lastFrameIndex = -1;

	public Color color {
		get { return _color; }
		set {
			if (_color != value) {
				_color = value;
				ShowFrame(lastFrameIndex);
			}
		}
	}

	public bool flipX {
		get { return _flipX; }
		set {
			if (_flipX != value) {
				_flipX = value;
				foreach (SpriteRenderer sprite in sprites) {
					sprite.flipX = _flipX;
				}
				ShowFrame(lastFrameIndex);
			}			
		}
	}

	public bool flipY {
		get { return _flipY; }
		set {
			if (_flipY != value) {
				_flipY = value;
				foreach (SpriteRenderer sprite in sprites) {
					sprite.flipY = _flipY;
				}
				ShowFrame(lastFrameIndex);
			}			
		}
	}

	public float outlineWidth {
		get { return _outlineWidth; }
		set {
			if (_outlineWidth != value) {
				_outlineWidth = value;
				ShowFrame(lastFrameIndex);
			}			
		}
	}

	public Color outlineColor {
		get { return _outlineColor; }
		set {
			if (_outlineColor != value) {
				_outlineColor = value;
				ShowFrame(lastFrameIndex);
			}			
		}
	}

	public Rect bounds {
		get {
			return data.bounds;
		}
	}

	/// <summary>
	/// Looks up _name among the cached animations of _animation; data stays null when either one is
	/// missing.
	/// </summary>
	void Init () {
		data = null;

		AnimationInfo info = GetAnimationInfo(_animation);
		if (info != null)
			info.Animations.TryGetValue(_name, out data);

		if (data != null)
			data.Initialize(_sprites);
	}

	void Awake () {
		Init();
	}
	void Start () {
		Update();
	}

	void Update () {
		if (isPlaying)
			_ticks += Time.deltaTime;	

		UpdateFrame();
	}

	private void UpdateFrame () {
		if (data == null)
			return;

		// Frame number from elapsed seconds: 1.25 s at 10 FPS gives frame 12.
		int frame = (int) (_ticks * data.FPS);
		int frameCount = data.Frames.Count;
		if (frameCount == 0)
			return;

		int frameIndex = 0;
		switch (data.Type) {
		case PackedAnimationType.Forward:
			frameIndex = frame % frameCount;
			break;
		case PackedAnimationType.PingPong:
			// A ping-pong cycle has 2n-2 steps so the end frames are not doubled: with 4 frames,
			// steps 0..5 give 0,1,2,3,2,1. A single frame always shows frame 0.
			frameIndex = frameCount > 1 ? frame % (frameCount + frameCount - 2) : 0;
			if (frameIndex >= frameCount)
				frameIndex = frameCount - (frameIndex - frameCount + 2);
			break;
		case PackedAnimationType.Backward:
			frameIndex = frame % frameCount;
			frameIndex = frameCount - frameIndex - 1;
			break;
		case PackedAnimationType.PongPing:
			frameIndex = frameCount > 1 ? frame % (frameCount + frameCount - 2) : 0;
			if (frameIndex >= frameCount)
				frameIndex = frameCount - (frameIndex - frameCount + 2);
			// Mirrors the ping-pong sequence, so 4 frames play 3,2,1,0,1,2.
			frameIndex = frameCount - frameIndex - 1;
			break;
		}

		if (frameIndex != lastFrameIndex)
			ShowFrame(frameIndex);
	}

	/// <summary>
	/// Re-adopts existing child renderers tagged EditorOnly, so pooled objects are reused
	/// rather than duplicated; they are hidden when no animation is loaded.
	/// </summary>
	private void PrepareSprites () {
		sprites.Clear();
		for (int i = 0; i < transform.childCount; i++) {
			SpriteRenderer sprite = transform.GetChild(i).GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.gameObject.tag == "EditorOnly") {
				sprites.Add(sprite);
				ApplySprite(sprite);
			}
		}

		if (data == null) {
			foreach (SpriteRenderer sprite in sprites) {
				sprite.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Grows the pool on demand; the new children are hidden in the hierarchy, not saved, and
	/// tagged so PrepareSprites can adopt them later.
	/// </summary>
	private SpriteRenderer GetSpriteRenderer (int index) {
		while (sprites.Count <= index) {
			GameObject go = new GameObject("SpriteObject");
			go.tag = "EditorOnly";
			go.hideFlags = HideFlags.HideAndDontSave;
			go.transform.SetParent(transform, false);
			SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
			ApplySprite(sprite);
			sprites.Add(sprite);
		}

		return sprites[index];
	}

	/// <summary>
	/// Offsets each piece from the pivot and converts pixels to units; Y is negated because frame
	/// pixels grow downward, and flipping mirrors the offset around the pivot. Returns the piece
	/// count so callers can chain pool slots.
	/// </summary>
	private int AddFrame (Frame frame, int start, Vector3 trans, Color color, Material material) {
		for (int i = 0; i < frame.Sprites.Count; i++) {
			Sprite f = frame.Sprites[i];
			SpriteRenderer sprite = GetSpriteRenderer(start + i);
			sprite.gameObject.SetActive(true);

			sprite.sprite = f.Object;
			
			sprite.transform.localPosition = new Vector3(
				((_flipX ? -f.Left + data.CenterX : f.Left - data.CenterX) / data.PixelsPerUnit) + trans.x,
				((_flipY ? f.Top - data.CenterY : -f.Top + data.CenterY) / data.PixelsPerUnit) + trans.y,
				trans.z);

			sprite.color = color;
			sprite.material = material;
		}

		return frame.Sprites.Count;
	}

	private void ShowFrame (int frameIndex) {
		if (data == null || frameIndex < 0 || frameIndex >= data.Frames.Count)
			return;

		Frame frame = data.Frames[frameIndex];

		int index = 0;

		// A fully transparent color draws nothing at all, outline included, because index stays 0
		// and every pooled renderer is then deactivated.
		if (_color.a > 0f) {

			if (defaultMaterial == null) {
				Shader shader = Shader.Find ("Sprites/Default");
				if (shader != null)
					defaultMaterial = new Material(shader);
			}
			
			index += AddFrame(frame, 0, new Vector3(0f, 0f, 0f), _color, defaultMaterial);
			
			if (_outlineWidth != 0f && _outlineColor.a > 0f)
			{

				if (outlineMaterial == null)
				{
					Shader shader = Shader.Find ("Packed Animation Renderer/Outline");
					if (shader != null)
						outlineMaterial = new Material(shader);
				}

				if (outlineMaterial != null)
				{
					// The outline tint is multiplied by the main color, so fading the main alpha
					// fades the outline too. The four copies are offset by outlineWidth in local
					// units and shifted 0.01 on z.
					Color outlineColor = _color * _outlineColor;
					index += AddFrame(frame, index, new Vector3 (-_outlineWidth, 0f, 0.01f), outlineColor, outlineMaterial);
					index += AddFrame(frame, index, new Vector3 (_outlineWidth, 0f, 0.01f), outlineColor, outlineMaterial);
					index += AddFrame(frame, index, new Vector3 (0f, -_outlineWidth, 0.01f), outlineColor, outlineMaterial);
					index += AddFrame(frame, index, new Vector3 (0f, _outlineWidth, 0.01f), outlineColor, outlineMaterial);
				}
			}
		}

		// Slots left over from a frame with more pieces are hidden, not destroyed, and stay
		// available for reuse.
		for (int i = index; i < sprites.Count; i++) {
			sprites[i].gameObject.SetActive(false);
		}

		lastFrameIndex = frameIndex;
	}

	void Reset () {
		Init();
		PrepareSprites();
		ShowFrame(0);
		ApplySprites();
	}

	/// <summary>
	/// Editor hook: reloads the data and redraws frame 0 whenever a serialized field changes while
	/// the component is enabled.
	/// </summary>
	void OnValidate () {
		if (isActiveAndEnabled) {
			Init ();
			PrepareSprites ();
			ShowFrame(0);	
			ApplySprites ();
		}
	}

	/// <summary>
	/// Reapplies the flip flags to every pooled renderer, then redraws the current frame.
	/// </summary>
	void ApplySprites () {
		foreach (SpriteRenderer sprite in sprites) {
			ApplySprite(sprite);
		}

		ShowFrame(lastFrameIndex);
	}

	void ApplySprite (SpriteRenderer sprite) {
		sprite.flipX = _flipX;
		sprite.flipY = _flipY;
	}
}
