// Stand-in for UnityEngine.Material: keeps its textures, texture offset and render queue.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Textures are kept in a dictionary by name; mainTexture is the _MainTex entry.
    /// </summary>
    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public int renderQueue = 2000;

        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetTexture(string name, Texture value) { textures[name] = value; }

        public Texture GetTexture(string name)
        {
            Texture value;
            return textures.TryGetValue(name, out value) ? value : null;
        }
    }
}
