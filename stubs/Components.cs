// Stand-in for the UnityEngine components the game uses (Animation, Camera, Renderer and
// materials, Rigidbody, colliders, CharacterController, Physics.Raycast, WaitForSeconds),
// written from the game's calls; not Unity: no rendering and no physics beyond what is below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name { get; internal set; }
        public float speed = 1, normalizedTime;
        public float length { get; set; }
        internal bool playing;
    }

    // A state per clip name, made on first use; a playing clip stops after its length.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        /// <summary>
        /// A name with no clip still gets a new state of length 1 here, unlike Unity, which returns
        /// null for a clip it does not have.
        /// </summary>
        public AnimationState this[string name]
        {
            get {
                AnimationState s = states.FirstOrDefault(x => x.name == name);
                if (s == null) states.Add(s = new AnimationState { name = name, length = 1 });
                return s;
            }
        }
        public bool isPlaying { get { return states.Any(s => s.playing); } }
        public bool IsPlaying(string name) { return this[name].playing; }
        public void Play() { if (states.Count > 0) Play(states[0].name); }
        public void Play(string name)
        {
            foreach (AnimationState s in states.Where(s => s.name != name)) Stop(s.name);
            this[name].playing = true;
        }
        /// <summary>
        /// Switches at once with no blending, unlike Unity's CrossFade, which fades between the
        /// clips over time.
        /// </summary>
        public void CrossFade(string name) { Play(name); }
        public void Stop(string name) { this[name].playing = false; this[name].normalizedTime = 0; }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Where(s => s.playing)) {
                s.normalizedTime += dt * s.speed / s.length;
                if (s.normalizedTime >= 1 || s.normalizedTime < 0) Stop(s.name);
            }
        }
    }

    public class Camera : Behaviour
    {
        // Perspective with a 60 degree vertical field of view; z is the distance in front.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(Math.PI / 6), halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Shader shader = Shader.Find("Diffuse");
    }

    public class Renderer : Component
    {
        Material[] own = { new Material() };
        public Material[] materials { get { return (Material[])own.Clone(); } set { own = value; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    // Every collider is a unit box around its object's position.
    public class Collider : Component { }

    public class BoxCollider : Collider { }

    // Stands on a ground plane at y = 0.
    public class CharacterController : Collider
    {
        public float height = 2;
        public bool isGrounded { get { return transform.position.y - height / 2 <= 0.01f; } }
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (p.y < height / 2) p.y = height / 2;
            transform.position = p;
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest collider box of an active object that the ray enters.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (Collider c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())) {
                Vector3 p = c.transform.position;
                float near = float.MinValue, far = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, center = { p.x, p.y, p.z };
                for (int i = 0; i < 3; i++) {
                    if (dir[i] == 0) {
                        if (Math.Abs(o[i] - center[i]) > 0.5f) far = float.MinValue;
                        continue;
                    }
                    float t1 = (center[i] - 0.5f - o[i]) / dir[i], t2 = (center[i] + 0.5f - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { distance = near, transform = c.transform };
            }
            return hitInfo.transform != null;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
