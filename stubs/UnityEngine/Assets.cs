// Stands in for UnityEngine's assets, simple components and inspector attributes (Sprite, Material, AudioSource, Animator, SerializeField...).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; internal set; } = "";
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			if (clip == null || !isActiveAndEnabled) return;
			isPlaying = true;
			Host.PlayedSounds.Add(clip.name);
		}
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			if (clip != null && isActiveAndEnabled) Host.PlayedSounds.Add(clip.name);
		}
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }
	}

	public class Canvas : Behaviour { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
