// A plain stand-in for the Unity engine's UI, not the engine: buttons, images and texts hold their
// values; the host clicks a button by invoking its onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Button : EventSystems.UIBehaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();

			public void AddListener(Action call)
			{
				calls.Add(call);
			}

			public void Invoke()
			{
				foreach (var call in calls)
					call();
			}
		}
	}

	public class Image : EventSystems.UIBehaviour
	{
		public Sprite sprite;

		/// <summary>The object must be made with a RectTransform.</summary>
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : EventSystems.UIBehaviour
	{
		public string text = "";
	}
}
