// Plain stand-in of the Unity engine: cameras, animation, renderers, particles and sound that keep what they are given.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	// No projection: one world unit is one pixel, the camera at the screen's centre.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.All())
				{
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null)
					{
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray { origin = o, direction = new Vector3(0, 0, 1) };
		}
	}

	// There are no colliders: a ray hits nothing.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	// Keeps the state last played and its normalized time.
	public class Animator : Behaviour
	{
		public string State;
		public float NormalizedTime;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			State = stateName;
			NormalizedTime = normalizedTime;
		}

		/// <summary>
		/// The transitionDuration and layer arguments are ignored, so the new state is set at once,
		/// where Unity blends into it over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			Play(stateName, layer, normalizedTime);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer
	{
		/// <summary>
		/// There are eight slots whatever the renderer shows, where Unity takes the count from the
		/// mesh. Any index from 8 up, or below 0, throws IndexOutOfRangeException here.
		/// </summary>
		float[] weights = new float[8];

		public void SetBlendShapeWeight(int index, float value)
		{
			weights[index] = value;
		}

		public float GetBlendShapeWeight(int index)
		{
			return weights[index];
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// Keeps what was played: the looping clip, and the last one-shot clip with its volume.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip LastOneShot;
		public float LastVolume;

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			LastOneShot = clip;
			LastVolume = volumeScale;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool raycastTarget = true;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class PointerEventData
	{
		public RaycastResult pointerPressRaycast;
	}
}
