// Stand-in for the Unity engine's UI (namespace UnityEngine.UI), which no registry serves. Each
// element is a component on a GameObject and draws nothing; the host clicks a button through
// onClick.Invoke.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			event Action listeners;

			public void AddListener(Action call) => listeners += call;

			public void Invoke() => listeners?.Invoke();
		}
	}

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1;
	}
}
