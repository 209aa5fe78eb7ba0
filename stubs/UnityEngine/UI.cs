// Stand-in for the Unity engine's UI, not the engine itself: graphics with their alpha and fades, texts,
// buttons and sliders as state, with their events. Nothing is drawn; the host presses and slides.
using System;

namespace UnityEngine
{
	public class CanvasRenderer
	{
		float alpha = 1;

		public void SetAlpha(float alpha)
		{
			this.alpha = alpha;
		}

		public float GetAlpha()
		{
			return alpha;
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		event Action calls;

		public void AddListener(Action call)
		{
			calls += call;
		}

		public void Invoke()
		{
			calls?.Invoke();
		}
	}

	public class UnityEvent<T>
	{
		event Action<T> calls;

		public void AddListener(Action<T> call)
		{
			calls += call;
		}

		public void Invoke(T value)
		{
			calls?.Invoke(value);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		[NonSerialized] CanvasRenderer cr;
		[NonSerialized] float from, to, duration, passed;

		public CanvasRenderer canvasRenderer => cr ??= new CanvasRenderer();

		public bool IsActive()
		{
			return enabled && gameObject.activeInHierarchy;
		}

		// A linear fade over the frames that follow, on scaled time.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			from = canvasRenderer.GetAlpha();
			to = alpha;
			this.duration = duration;
			passed = 0;
		}

		internal void Update()
		{
			if (passed < duration)
			{
				passed += Time.deltaTime;
				canvasRenderer.SetAlpha(from + (to - from) * Math.Min(1, passed / duration));
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Graphic
	{
		public string text;
	}

	// The host invokes onClick only while the button is interactable and active in the hierarchy.
	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1;
		float v;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get => v;
			set
			{
				v = Math.Clamp(value, minValue, maxValue);
				onValueChanged.Invoke(v);
			}
		}
	}
}
