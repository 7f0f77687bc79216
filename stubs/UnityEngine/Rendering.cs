// Stand-in for Unity's renderers, cameras and effects: nothing is drawn or heard; what they are told
// is kept as state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Behaviour { }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time, startWidth, endWidth;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    /// <summary>The global values are kept so that they can be read back.</summary>
    public static class Shader
    {
        static readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public static void SetGlobalColor(string name, Color value) => colors[name] = value;

        public static void SetGlobalTexture(string name, Texture2D value) => textures[name] = value;

        public static Color GetGlobalColor(string name) => colors.GetValueOrDefault(name);

        public static Texture2D GetGlobalTexture(string name) => textures.GetValueOrDefault(name);
    }
}
