// Stand-in for Unity's assets (Shader, Material, textures, Sprite, Mesh, TextAsset) and built-in components
// (Camera, renderers, TextMesh, ParticleSystem, Animator, Light, Canvas, 2D colliders): plain value holders, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Depth = 3 }

    /// <summary>An orthographic camera: maps screen pixels to world points through its transform.</summary>
    public class Camera : Behaviour
    {
        [field: SerializeField] public float orthographicSize { get; set; } = 5f;
        [field: SerializeField] public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        [field: SerializeField] public RenderTexture targetTexture { get; set; }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); }
        }

        /// <summary>
        /// Unity measures from the camera's pixelRect, which a viewport rect can shrink or move;
        /// this stub always uses the whole screen or the target texture.
        /// </summary>
        float PixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float PixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        float HalfWidth { get { return PixelHeight == 0 ? 0 : orthographicSize * PixelWidth / PixelHeight; } }

        /// <summary>Screen x, y in pixels and z as the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var local = new Vector3((p.x / PixelWidth * 2f - 1f) * HalfWidth, (p.y / PixelHeight * 2f - 1f) * orthographicSize, p.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float x = HalfWidth == 0 ? 0 : local.x / HalfWidth, y = orthographicSize == 0 ? 0 : local.y / orthographicSize;
            return new Vector3((x + 1f) * 0.5f * PixelWidth, (y + 1f) * 0.5f * PixelHeight, local.z);
        }
    }

    /// <summary>Sorting layer names and their ids ("Default" is 0); a name gets an id when first used.</summary>
    static class SortingLayers
    {
        static readonly List<string> names = new List<string> { "Default" };
        /// <summary>
        /// A name not yet seen gets the next index, so any name is accepted; in Unity sorting
        /// layers come from the project settings and their ids are unique numbers, not their order.
        /// </summary>
        internal static int IdOf(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }
        internal static string NameOf(int id) { return id >= 0 && id < names.Count ? names[id] : ""; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] mats = new Material[0];
        readonly HashSet<Material> own = new HashSet<Material>();   // materials this renderer made or was given as its own
        [field: SerializeField] public bool enabled { get; set; } = true;
        [field: SerializeField] public int sortingOrder { get; set; }
        [field: SerializeField] public int sortingLayerID { get; set; }
        public string sortingLayerName { get { return SortingLayers.NameOf(sortingLayerID); } set { sortingLayerID = SortingLayers.IdOf(value); } }

        Material Own(int i)
        {
            var m = mats[i];
            if (m != null && !own.Contains(m)) { m = mats[i] = new Material(m); own.Add(m); }
            return m;
        }
        /// <summary>This renderer's own copy of its first material, made on first use as in Unity.</summary>
        public Material material
        {
            get { return mats.Length == 0 ? null : Own(0); }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; if (value != null) own.Add(value); }
        }
        public Material sharedMaterial
        {
            get { return mats.Length == 0 ? null : mats[0]; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        /// <summary>A new array of this renderer's own material copies.</summary>
        public Material[] materials
        {
            get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
        }
        /// <summary>World-space box; a plain renderer has no geometry, so it is empty at the transform's position.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>The axis-aligned world box around a local box of the given transform.</summary>
        internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 min = Vector3.zero, max = Vector3.zero;
            for (int i = 0; i < 8; i++)
            {
                var c = t.TransformPoint(new Vector3(center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f), center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f),
                                                     center.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f)));
                if (i == 0) { min = max = c; continue; }
                min = new Vector3(Math.Min(min.x, c.x), Math.Min(min.y, c.y), Math.Min(min.z, c.z));
                max = new Vector3(Math.Max(max.x, c.x), Math.Max(max.y, c.y), Math.Max(max.z, c.z));
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }

    public class SpriteRenderer : Renderer
    {
        /// <summary>As in Unity, a sprite renderer starts with the default sprite material.</summary>
        public SpriteRenderer() { sharedMaterial = new Material(Shader.Find("Sprites/Default")); }
        [field: SerializeField] public Sprite sprite { get; set; }
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public bool flipX { get; set; }
        [field: SerializeField] public bool flipY { get; set; }
        /// <summary>The sprite's box (mirrored by the flips) in world space.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                var b = sprite.bounds;
                var c = new Vector3(flipX ? -b.center.x : b.center.x, flipY ? -b.center.y : b.center.y, b.center.z);
                return WorldBounds(transform, c, b.size);
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        /// <summary>Meshes carry no geometry here, so there is nothing to bake.</summary>
        public void BakeMesh(Mesh mesh) { }
    }

    public class ParticleSystemRenderer : Renderer
    {
        [field: SerializeField] public Material trailMaterial { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        [field: SerializeField] public Mesh mesh { get; set; }
    }

    public sealed class TextMesh : Component
    {
        [field: SerializeField] public string text { get; set; } = "";
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public int fontSize { get; set; }
        [field: SerializeField] public float characterSize { get; set; } = 1f;
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemSimulationSpace { Local, World }
    public enum ParticleSystemCurveMode { Constant }

    /// <summary>
    /// Keeps its module settings and whether it plays; no particles are simulated, so a system is
    /// alive exactly while it plays (from Play until Stop).
    /// </summary>
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            internal MinMaxCurve(float value) { mode = ParticleSystemCurveMode.Constant; constantMin = 0f; constantMax = value; curveMultiplier = 1f; }
            public ParticleSystemCurveMode mode { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public float constant { get { return constantMax; } set { constantMax = value; } }
        }
        public struct Burst { }

        [SerializeField] internal MinMaxCurve startSize = new MinMaxCurve(1f), startSpeed = new MinMaxCurve(5f), gravityModifier;
        [SerializeField] internal ParticleSystemSimulationSpace simulationSpace;
        [SerializeField] internal int maxParticles = 1000;
        [SerializeField] internal bool prewarm, limitEnabled, limitSeparateAxes, trailsEnabled;
        [SerializeField] internal MinMaxCurve velocityX, velocityY, velocityZ, forceX, forceY, forceZ, inheritCurve;
        [SerializeField] internal MinMaxCurve limit = new MinMaxCurve(1f), limitX = new MinMaxCurve(1f), limitY = new MinMaxCurve(1f), limitZ = new MinMaxCurve(1f);
        [SerializeField] internal float dampen;
        [SerializeField] internal MinMaxCurve rateOverTime = new MinMaxCurve(10f), rateOverDistance;
        [SerializeField] internal Burst[] bursts = new Burst[0];
        /// <summary>
        /// Starts stopped: in Unity a system with Play On Awake, which is on by default, starts
        /// playing when it awakens, while here nothing plays until Play is called.
        /// </summary>
        bool playing;

        public MainModule main { get { return new MainModule(this); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }
        public LimitVelocityOverLifetimeModule limitVelocityOverLifetime { get { return new LimitVelocityOverLifetimeModule(this); } }
        public InheritVelocityModule inheritVelocity { get { return new InheritVelocityModule(this); } }
        public ForceOverLifetimeModule forceOverLifetime { get { return new ForceOverLifetimeModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public TrailModule trails { get { return new TrailModule(this); } }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
        public bool isPlaying { get { return playing; } }
        public void Play(bool withChildren = true) { foreach (var p in Systems(withChildren)) p.playing = true; }
        /// <summary>
        /// stopBehavior is ignored: in Unity StopEmitting lets living particles finish, so IsAlive
        /// stays true until they die, while here either mode makes the system not alive at once.
        /// </summary>
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (var p in Systems(withChildren)) p.playing = false;
        }
        public bool IsAlive(bool withChildren = true) { return Systems(withChildren).Any(p => p.playing); }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve startSize { get { return ps.startSize; } set { ps.startSize = value; } }
            public MinMaxCurve startSpeed { get { return ps.startSpeed; } set { ps.startSpeed = value; } }
            public MinMaxCurve gravityModifier { get { return ps.gravityModifier; } set { ps.gravityModifier = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.simulationSpace; } set { ps.simulationSpace = value; } }
            public int maxParticles { get { return ps.maxParticles; } set { ps.maxParticles = value; } }
            public bool prewarm { get { return ps.prewarm; } set { ps.prewarm = value; } }
        }
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal VelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve x { get { return ps.velocityX; } set { ps.velocityX = value; } }
            public MinMaxCurve y { get { return ps.velocityY; } set { ps.velocityY = value; } }
            public MinMaxCurve z { get { return ps.velocityZ; } set { ps.velocityZ = value; } }
        }
        public struct LimitVelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal LimitVelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.limitEnabled; } set { ps.limitEnabled = value; } }
            public bool separateAxes { get { return ps.limitSeparateAxes; } set { ps.limitSeparateAxes = value; } }
            public MinMaxCurve limit { get { return ps.limit; } set { ps.limit = value; } }
            public MinMaxCurve limitX { get { return ps.limitX; } set { ps.limitX = value; } }
            public MinMaxCurve limitY { get { return ps.limitY; } set { ps.limitY = value; } }
            public MinMaxCurve limitZ { get { return ps.limitZ; } set { ps.limitZ = value; } }
            public float dampen { get { return ps.dampen; } set { ps.dampen = value; } }
        }
        public struct InheritVelocityModule
        {
            readonly ParticleSystem ps;
            internal InheritVelocityModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve curve { get { return ps.inheritCurve; } set { ps.inheritCurve = value; } }
        }
        public struct ForceOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal ForceOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve x { get { return ps.forceX; } set { ps.forceX = value; } }
            public MinMaxCurve y { get { return ps.forceY; } set { ps.forceY = value; } }
            public MinMaxCurve z { get { return ps.forceZ; } set { ps.forceZ = value; } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve rateOverTime { get { return ps.rateOverTime; } set { ps.rateOverTime = value; } }
            public MinMaxCurve rateOverDistance { get { return ps.rateOverDistance; } set { ps.rateOverDistance = value; } }
            public void SetBursts(Burst[] bursts) { ps.bursts = (Burst[])bursts.Clone(); }
        }
        public struct TrailModule
        {
            readonly ParticleSystem ps;
            internal TrailModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.trailsEnabled; } set { ps.trailsEnabled = value; } }
        }
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int hash, float normalizedTime, float length) { shortNameHash = hash; this.normalizedTime = normalizedTime; this.length = length; }
        public int shortNameHash { get; }
        public float normalizedTime { get; }
        public float length { get; }
    }

    /// <summary>
    /// Plays one state at a time on the game clock. States carry no clips here, so each lasts one
    /// second (as an empty state does in Unity) and cross-fades switch at once.
    /// </summary>
    public class Animator : Behaviour
    {
        const float stateLength = 1f;
        int state;
        float startTime, startNormalized, rate = 1f;

        float NormalizedTime { get { return startNormalized + (Time.time - startTime) * rate / stateLength; } }
        void Rebase() { startNormalized = NormalizedTime; startTime = Time.time; }
        /// <summary>As in Unity, an enabled animator starts its state from the beginning.</summary>
        void OnEnable() { startNormalized = 0f; startTime = Time.time; }

        public float speed { get { return rate; } set { Rebase(); rate = value; } }
        /// <summary>
        /// string.GetHashCode need not equal Unity's hash for the same name and need not stay the
        /// same between runs, so a hash saved from Unity or from another run may name no state
        /// here.
        /// </summary>
        public static int StringToHash(string name) { return name.GetHashCode(); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state, NormalizedTime, stateLength); }
        /// <summary>Transitions are instant, so there is never a next state.</summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return default(AnimatorStateInfo); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
        {
            state = stateHashName;
            startNormalized = float.IsNegativeInfinity(normalizedTimeOffset) ? 0f : normalizedTimeOffset;
            startTime = Time.time;
        }
    }

    public enum LightType { Spot, Directional, Point }

    public sealed class Light : Behaviour
    {
        [field: SerializeField] public LightType type { get; set; } = LightType.Point;
        [field: SerializeField] public float intensity { get; set; } = 1f;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        [field: SerializeField] public RenderMode renderMode { get; set; }
        [field: SerializeField] public bool pixelPerfect { get; set; }
        [field: SerializeField] public bool overridePixelPerfect { get; set; }
        [field: SerializeField] public Camera worldCamera { get; set; }
        [field: SerializeField] public float planeDistance { get; set; } = 100f;
        [field: SerializeField] public int sortingLayerID { get; set; }
        [field: SerializeField] public int sortingOrder { get; set; }
        /// <summary>There is no deferred canvas layout to bring up to date.</summary>
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [field: SerializeField] public float alpha { get; set; } = 1f;
        [field: SerializeField] public bool interactable { get; set; } = true;
        [field: SerializeField] public bool blocksRaycasts { get; set; } = true;
        [field: SerializeField] public bool ignoreParentGroups { get; set; }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>World-space box; a plain collider has no shape, so it is empty at the transform's position.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal virtual bool Overlaps(Vector2 p)
        {
            var b = bounds;
            return p.x >= b.min.x && p.x <= b.min.x + b.size.x && p.y >= b.min.y && p.y <= b.min.y + b.size.y;
        }
    }

    /// <summary>A box of the given size, centred on its transform and turned and scaled with it.</summary>
    public sealed class BoxCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = new Vector2(1f, 1f);
        public override Bounds bounds { get { return Renderer.WorldBounds(transform, Vector3.zero, new Vector3(size.x, size.y, 0f)); } }
        internal override bool Overlaps(Vector2 p)
        {
            var local = transform.InverseTransformPoint(new Vector3(p.x, p.y, transform.position.z));
            return Math.Abs(local.x) <= size.x * 0.5f && Math.Abs(local.y) <= size.y * 0.5f;
        }
    }

    public static class Physics2D
    {
        /// <summary>The enabled, active collider containing the point; among several, the one with the lowest z.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Layers are not checked: Unity's default layer mask leaves out the Ignore Raycast
            // layer, while here any enabled, active collider can be returned.
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.isActiveAndEnabled && c.Overlaps(point))
                         .OrderBy(c => c.transform.position.z).FirstOrDefault();
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        Shader(string name) { this.name = name; }
        /// <summary>The shader of that name; each name stands for one shared shader.</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Any name gets a shader, made on first request; Unity returns null for a name that is
            // not a shader in the build.
            if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader(name);
            return s;
        }
        /// <summary>A number standing for a property name, the same for the same name.</summary>
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> values = new Dictionary<int, object>();
        readonly Dictionary<int, Vector2> offsets = new Dictionary<int, Vector2>(), scales = new Dictionary<int, Vector2>();
        readonly HashSet<string> keywords = new HashSet<string>();
        static readonly int colorId = Shader.PropertyToID("_Color"), mainTexId = Shader.PropertyToID("_MainTex");

        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        /// <summary>A copy with the same shader, properties and keywords.</summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            values = new Dictionary<int, object>(source.values);
            offsets = new Dictionary<int, Vector2>(source.offsets);
            scales = new Dictionary<int, Vector2>(source.scales);
            keywords = new HashSet<string>(source.keywords);
        }

        public Shader shader { get; set; }
        public Color color
        {
            get { return values.TryGetValue(colorId, out var c) ? (Color)c : Color.white; }
            set { values[colorId] = value; }
        }
        public Texture mainTexture
        {
            get { return values.TryGetValue(mainTexId, out var t) ? (Texture)t : null; }
            set { values[mainTexId] = value; }
        }
        public void SetColor(string name, Color value) { values[Shader.PropertyToID(name)] = value; }
        public void SetFloat(string name, float value) { values[Shader.PropertyToID(name)] = value; }
        public void SetInt(string name, int value) { values[Shader.PropertyToID(name)] = (float)value; }
        public void SetVector(string name, Vector4 value) { values[Shader.PropertyToID(name)] = value; }
        public void SetTextureOffset(int nameID, Vector2 value) { offsets[nameID] = value; }
        public void SetTextureScale(int nameID, Vector2 value) { scales[nameID] = value; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        /// <summary>Nothing is drawn, so there is no pass to activate; reports success.</summary>
        public bool SetPass(int pass) { return true; }
    }

    public enum FilterMode { Point, Bilinear }
    public enum TextureFormat { ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0 }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) { this.width = width; this.height = height; }

        /// <summary>Takes the size of a PNG or JPEG image; false (and no change) for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndian(data, 16, 4); height = BigEndian(data, 20, 4);
                return true;
            }
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
                for (int i = 2; i + 9 < data.Length && data[i] == 0xFF; i += 2 + BigEndian(data, i + 2, 2))
                {
                    int marker = data[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = BigEndian(data, i + 5, 2); width = BigEndian(data, i + 7, 2);
                        return true;
                    }
                }
            return false;
        }
        static int BigEndian(byte[] d, int at, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++) v = (v << 8) | d[at + i];
            return v;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
        /// <summary>There is no GPU memory to free.</summary>
        public void Release() { }
    }

    public enum SpriteMeshType { Tight = 1 }

    public sealed class Sprite : Object
    {
        Vector2 pivotNormalized;
        Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        /// <summary>Local box in world units around the pivot.</summary>
        public Bounds bounds
        {
            get
            {
                float w = rect.width / pixelsPerUnit, h = rect.height / pixelsPerUnit;
                return new Bounds(new Vector3((0.5f - pivotNormalized.x) * w, (0.5f - pivotNormalized.y) * h, 0f), new Vector3(w, h, 0f));
            }
        }

        /// <summary>A sprite showing rect of texture; pivot is relative to rect (0..1).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0,
                                    SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default(Vector4))
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, rect = rect, pivotNormalized = pivot, pixelsPerUnit = pixelsPerUnit };
        }
    }

    /// <summary>Geometry is not kept: nothing is drawn.</summary>
    public sealed class Mesh : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
