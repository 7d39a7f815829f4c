// Stand-in for the Unity engine (UnityEngine): physics, rendering, animation and effect components
// as the game's scripts call them. No rendering, no gravity: each keeps what it was told. Not
// Unity's code.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        // Mass 1: an impulse adds to the velocity as it is.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force;
        }
    }

    // A box of `size` around its transform's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + o.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
                && System.Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
        }
    }

    public class Material : Object { }
    public class Mesh : Object { }
    public class Font : Object { }

    public class Sprite : Object
    {
        public Rect textureRect;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) { state = stateName; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }
}
