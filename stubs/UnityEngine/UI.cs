// Stands in for UnityEngine.UI: widgets that keep their state (Text, Image, Button, InputField, Toggle, Dropdown, ScrollRect).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
		/// <summary>
		/// Image does not override this in this stub, so unlike Unity's Image it never resizes to
		/// its sprite's native size.
		/// </summary>
		public virtual void SetNativeSize() { }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string value = "";
		public virtual string text { get => value; set => this.value = value ?? ""; }
		public int fontSize { get; set; } = 14;
		/// <summary>
		/// preferredWidth is a rough estimate of half the font size per character (10 characters at
		/// size 14 give 70), not Unity's laid-out text width.
		/// </summary>
		public virtual float preferredWidth => value.Length * fontSize * 0.5f;
	}

	public class Image : MaskableGraphic
	{
		float fill = 1;
		public Sprite sprite { get; set; }
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		string value = "";
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public bool isFocused { get; private set; }
		public string text
		{
			get => value;
			set
			{
				value = value ?? "";
				if (this.value == value) return;
				this.value = value;
				onValueChanged.Invoke(value);
			}
		}
		public void ActivateInputField() => isFocused = true;
		public void DeactivateInputField() => isFocused = false;
	}

	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			public string text;
			public Sprite image;
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
		}
		int current;
		public List<OptionData> options { get; set; } = new List<OptionData>();
		public int value
		{
			get => current;
			set
			{
				if (options.Count > 0) current = Mathf.Clamp(value, 0, options.Count - 1);
			}
		}
		public void ClearOptions()
		{
			options.Clear();
			current = 0;
		}
		public void AddOptions(List<string> options) => this.options.AddRange(options.Select(o => new OptionData(o)));
		public void AddOptions(List<OptionData> options) => this.options.AddRange(options);
	}

	public class ScrollRect : UIBehaviour
	{
		public float verticalNormalizedPosition { get; set; }
	}
}
