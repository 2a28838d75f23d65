// Stand-in for Unity's UI (namespace UnityEngine.UI): texts, toggles and buttons as the game's scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	// Prints a text when it changes
	public class Text : Component
	{
		private string value = "";

		public string text
		{
			get => value;
			set
			{
				if (this.value != value) Engine.Print(name + ": " + value);
				this.value = value;
			}
		}
	}

	public class Toggle : Component
	{
		private bool on;
		public readonly ToggleEvent onValueChanged = new ToggleEvent();

		// As in Unity, the listeners run when the value changes
		public bool isOn
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				Engine.Print(name + (value ? " on" : " off"));
				onValueChanged.Invoke(value);
			}
		}

		public class ToggleEvent
		{
			private readonly List<Action<bool>> listeners = new List<Action<bool>>();
			public void AddListener(Action<bool> listener) => listeners.Add(listener);
			public void Invoke(bool value) => listeners.ForEach(l => l(value));
		}
	}

	public class Button : Component
	{
		private bool isInteractable = true;

		public bool interactable
		{
			get => isInteractable;
			set { isInteractable = value; Engine.Print(name + (value ? " enabled" : " disabled")); }
		}
	}
}
