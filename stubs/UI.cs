// Stand-in for UnityEngine.UI (Text, Image, Slider, Button), the events that wire them and
// UnityEngine.VR's InputTracking. There is no event system or headset: the example presses and
// slides, and recentring is only counted.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() => calls.ForEach(call => call());
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) => calls.ForEach(call => call(arg0));
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Component
	{
		float current;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get => current;
			set
			{
				if (value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.VR
{
	public static class InputTracking
	{
		public static int recentred;
		public static void Recenter() => recentred++;
	}
}
