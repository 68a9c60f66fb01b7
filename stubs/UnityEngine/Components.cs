// Stand-in for the Unity engine's built-in components (UnityEngine): renderers and materials,
// colliders with Physics.OverlapSphere, the legacy particle components, audio that only prints, and
// GUISkin. Bounds checks take positions only: no rotation, no scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		internal Vector3 Closest(Vector3 p)
		{
			Vector3 c = transform.position;
			BoxCollider box = this as BoxCollider;
			if (box == null) return c;
			Vector3 h = box.size / 2f;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}

		internal float Radius { get { SphereCollider s = this as SphereCollider; return s == null ? 0f : s.radius; } }

		/// <summary>Sphere against sphere or box; two boxes by their bounds.</summary>
		internal bool Overlaps(Collider other)
		{
			if (this is BoxCollider && other is BoxCollider)
			{
				Vector3 d = transform.position - other.transform.position;
				Vector3 s = (((BoxCollider)this).size + ((BoxCollider)other).size) / 2f;
				return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
			}
			Collider sphere = this is SphereCollider ? this : other, rest = sphere == this ? other : this;
			Vector3 centre = sphere.transform.position;
			return (rest.Closest(centre) - centre).magnitude <= sphere.Radius + rest.Radius;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		/// <summary>The live colliders on active objects whose position lies within radius of center.</summary>
		public static Collider[] OverlapSphere(Vector3 center, float radius)
		{
			return Engine.objects.Where(go => go && go.active).SelectMany(go => go.components.OfType<Collider>())
				.Where(c => (c.transform.position - center).magnitude <= radius).ToArray();
		}
	}

	public class ParticleEmitter : Component
	{
		public float minSize, maxSize;
	}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Nothing is played: the clip's name is printed.</summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}
}
