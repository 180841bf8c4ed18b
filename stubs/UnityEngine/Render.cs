// Stand-in for Unity's engine: the rendering, particle and collider types (Camera, Renderer,
// Material, Shader, Texture, Texture2D, ParticleSystem, AnimationCurve, Keyframe, Collider,
// BoxCollider). Nothing is drawn: they are plain holders whose fields keep what is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static Camera mainCamera;

        internal static void ResetMain()
        {
            mainCamera = null;
        }

        // The first enabled camera tagged "MainCamera"; made ("Main Camera") when the scene has none.
        public static Camera main
        {
            get
            {
                if (mainCamera && mainCamera.isActiveAndEnabled && mainCamera.CompareTag("MainCamera"))
                    return mainCamera;
                mainCamera = null;
                foreach (Object o in Engine.FindLiveObjects(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera"))
                    {
                        mainCamera = c;
                        return c;
                    }
                }
                // Unity returns null when no enabled camera is tagged "MainCamera"; this stub
                // makes and keeps a new one instead.
                GameObject go = new GameObject("Main Camera");
                go.tag = "MainCamera";
                mainCamera = go.AddComponent<Camera>();
                return mainCamera;
            }
        }

        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
    }

    public class Renderer : Component
    {
        private Material sharedMaterialValue;
        private Material materialInstance;
        private Material[] sharedMaterialsValue;

        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";

        /// <summary>
        /// True whenever the renderer is enabled and its object is active; in Unity it means some
        /// camera actually sees the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject != null && gameObject.activeInHierarchy;

        public Material sharedMaterial
        {
            get
            {
                if (sharedMaterialValue == null)
                    sharedMaterialValue = new Material(Shader.Find("Default"));
                return sharedMaterialValue;
            }
            set
            {
                sharedMaterialValue = value;
                materialInstance = null;
                sharedMaterialsValue = null;
            }
        }

        // This renderer's own copy of its shared material, made on first use.
        public Material material
        {
            get
            {
                if (materialInstance == null)
                {
                    materialInstance = new Material(sharedMaterial);
                    materialInstance.name = sharedMaterial.name + " (Instance)";
                }
                return materialInstance;
            }
            set
            {
                materialInstance = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return sharedMaterialsValue ?? new[] { sharedMaterial }; }
            set { sharedMaterialsValue = value; }
        }

        public Material[] materials
        {
            // Gives only the first material; Unity gives an instance for every material slot.
            get { return new[] { material }; }
            set { material = value != null && value.Length > 0 ? value[0] : null; }
        }

        /// <summary>
        /// Always a zero-size box at the transform's position, unlike Unity, whose bounds enclose
        /// the drawn geometry in world space.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class Shader : Object
    {
        public int renderQueue = 2000;

        public static Shader Find(string name)
        {
            // Never null here, whatever the name; Unity returns null for a shader it cannot find.
            Shader s = new Shader();
            s.name = name ?? "";
            return s;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private int renderQueueValue = -1;

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader ?? Shader.Find("Default");
            name = this.shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueueValue = source.renderQueueValue;
            textureOffsets = new Dictionary<string, Vector2>(source.textureOffsets);
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        // The shader's queue until one is set.
        public int renderQueue
        {
            get { return renderQueueValue >= 0 ? renderQueueValue : (shader != null ? shader.renderQueue : 2000); }
            set { renderQueueValue = value; }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetTextureOffset(string propertyName, Vector2 offset) => textureOffsets[propertyName] = offset;
        public Vector2 GetTextureOffset(string propertyName) => textureOffsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
        public void SetTextureScale(string propertyName, Vector2 scale) => textureScales[propertyName] = scale;
        public Vector2 GetTextureScale(string propertyName) => textureScales.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.one;
        public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture t) ? t : null;
        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float f) ? f : 0f;
        /// <summary>
        /// Always true here; Unity answers false for a property the shader lacks.
        /// </summary>
        public bool HasProperty(string propertyName) => true;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped => !isPlaying && !isPaused;

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            isPlaying = true;
            isPaused = false;
            if (withChildren && !ReferenceEquals(gameObjectRef, null))
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (!ReferenceEquals(child, this))
                        child.Play(false);
                }
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            isPlaying = false;
            isPaused = false;
            if (withChildren && !ReferenceEquals(gameObjectRef, null))
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (!ReferenceEquals(child, this))
                        child.Stop(false);
                }
            }
        }

        public void Pause()
        {
            if (isPlaying)
            {
                isPlaying = false;
                isPaused = true;
            }
        }

        public void Clear()
        {
        }

        public override string Describe()
        {
            return isPlaying ? "playing" : null;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    // Keys joined by cubic Hermite segments using their tangents; held flat before the first and
    // after the last key.
    [Serializable]
    public class AnimationCurve
    {
        private Keyframe[] keyframes;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public AnimationCurve() : this(new Keyframe[0])
        {
        }

        public Keyframe[] keys
        {
            get { return (Keyframe[])keyframes.Clone(); }
            set
            {
                keyframes = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(keyframes, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length => keyframes.Length;

        public Keyframe this[int index] => keyframes[index];

        public int AddKey(float time, float value)
        {
            // A second key at a time already keyed is added here; Unity adds none and returns -1.
            List<Keyframe> list = new List<Keyframe>(keyframes) { new Keyframe(time, value) };
            keys = list.ToArray();
            return Array.FindIndex(keyframes, k => k.time == time);
        }

        public float Evaluate(float time)
        {
            int n = keyframes.Length;
            if (n == 0)
                return 0f;
            if (n == 1 || time <= keyframes[0].time)
                return keyframes[0].value;
            if (time >= keyframes[n - 1].time)
                return keyframes[n - 1].value;
            int i = 0;
            while (time > keyframes[i + 1].time)
                i++;
            Keyframe k0 = keyframes[i], k1 = keyframes[i + 1];
            float dt = k1.time - k0.time;
            if (dt <= 0f)
                return k1.value;
            float s = (time - k0.time) / dt;
            float s2 = s * s, s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Ignores rotation, unlike Unity, where the world-space box encloses the rotated collider.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
}
