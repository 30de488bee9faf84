// Stands in for DOTween (DG.Tweening): tweens and sequences advanced frame by frame on the stand-in engine's loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public abstract class Tween
	{
		public float timeScale = 1;
		internal object id, target;
		internal float delay, duration, position;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenCallback onComplete, onKill;
		internal bool started, completed, killed;

		internal float FullDuration => delay + duration * Math.Max(loops, 1);
		internal bool TargetGone => target is UnityEngine.Object o && o == null;
		internal virtual void Startup() { }
		internal abstract void Render(float progress);

		internal void GoTo(float pos)
		{
			position = pos;
			float t = pos - delay;
			if (t < 0 || completed || killed) return;
			if (!started)
			{
				started = true;
				Startup();
			}
			bool done = loops >= 0 && t >= duration * loops - 1e-4f;
			int loop = done ? loops - 1 : duration > 0 ? (int)(t / duration) : 0;
			float p = done || duration <= 0 ? 1 : t / duration - loop;
			// LoopType.Incremental is handled like Restart in this stub, whereas in DOTween each
			// Incremental loop continues from where the previous one ended.
			if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
			Render(Eased(p));
			if (done)
			{
				completed = true;
				DOTween.Call(onComplete);
			}
		}

		float Eased(float p)
		{
			switch (ease)
			{
				case Ease.Linear: return p;
				case Ease.InQuad: return p * p;
				case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
				default: return p * (2 - p);
			}
		}

		internal void DoKill(bool complete)
		{
			if (killed) return;
			if (complete && loops >= 0) GoTo(float.MaxValue);
			killed = true;
			DOTween.tweens.Remove(this);
			KillNested();
			DOTween.Call(onKill);
		}
		internal virtual void KillNested() { }
	}

	public sealed class Tweener : Tween
	{
		readonly Action startup;
		readonly Action<float> render;

		internal Tweener(object target, float duration, Action startup, Action<float> render)
		{
			this.target = target;
			this.duration = duration;
			this.startup = startup;
			this.render = render;
		}
		internal override void Startup() => startup?.Invoke();
		internal override void Render(float progress) => render(progress);
	}

	public sealed class Sequence : Tween
	{
		readonly List<(Tween tween, float at)> items = new List<(Tween, float)>();

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(Tween t)
		{
			DOTween.tweens.Remove(t);
			items.Add((t, duration));
			duration += t.FullDuration;
		}

		internal override void Render(float progress)
		{
			foreach ((Tween tween, float at) in items.ToArray())
			{
				if (tween.TargetGone) tween.DoKill(false);
				else if (progress >= 1) tween.GoTo(float.MaxValue);
				else if (progress * duration >= at) tween.GoTo(progress * duration - at);
			}
		}

		internal override void KillNested()
		{
			foreach ((Tween tween, float at) in items) tween.DoKill(false);
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static Runner runner;

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
			Add(new Tweener(null, duration, null, p => setter(Lerp(startValue, endValue, p))));

		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			float from = 0;
			return Add(new Tweener(null, duration, () => from = getter().a, p =>
			{
				Color c = getter();
				c.a = Lerp(from, endValue, p);
				setter(c);
			}));
		}

		public static Sequence Sequence() => Add(new Sequence());

		public static int Kill(object targetOrId, bool complete = false)
		{
			Ensure();
			int killed = 0;
			foreach (Tween t in tweens.ToArray())
				if (targetOrId != null && !t.killed && (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)))
				{
					t.DoKill(complete);
					killed++;
				}
			return killed;
		}

		internal static T Add<T>(T t) where T : Tween
		{
			Ensure();
			tweens.Add(t);
			return t;
		}

		static void Ensure()
		{
			if (runner != null) return;
			tweens.Clear();
			var go = new GameObject("[DOTween]");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}

		static void Tick(float deltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed) continue;
				try
				{
					if (!t.TargetGone) t.GoTo(t.position + deltaTime * t.timeScale);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					t.DoKill(false);
				}
				if (t.completed || t.TargetGone) t.DoKill(false);
			}
		}

		internal static float Lerp(float from, float to, float p) => p >= 1 ? to : from + (to - from) * p;

		internal static void Call(TweenCallback callback)
		{
			try { callback?.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		sealed class Runner : MonoBehaviour
		{
			void Update() => Tick(Time.deltaTime);
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false) => t?.DoKill(complete);
	}

	public static class TweenSettingsExtensions
	{
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetId<T>(this T t, object objectId) where T : Tween { t.id = objectId; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}
		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(t);
			return s;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument of this and the other move shortcuts is ignored in this stub. In
		/// DOTween, snapping set to true rounds the tweened values to whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Move(target, () => target.position, v => target.position = v, endValue, duration);
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Move(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, 0, endValue, duration);
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, 1, endValue, duration);
		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) => Axis(target, 2, endValue, duration);
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Turn(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Turn(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);

		static Tweener Move(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
		{
			Vector3 from = default;
			return DOTween.Add(new Tweener(target, duration, () => from = get(), p => set(p >= 1 ? end : Vector3.LerpUnclamped(from, end, p))));
		}

		static Tweener Axis(Transform target, int axis, float end, float duration)
		{
			float from = 0;
			return DOTween.Add(new Tweener(target, duration, () => from = target.localPosition[axis], p =>
			{
				Vector3 v = target.localPosition;
				v[axis] = DOTween.Lerp(from, end, p);
				target.localPosition = v;
			}));
		}

		static Tweener Turn(Transform target, Func<Quaternion> get, Action<Quaternion> set, Vector3 end, float duration, RotateMode mode)
		{
			Vector3 from = default, delta = default;
			return DOTween.Add(new Tweener(target, duration, () =>
			{
				from = get().eulerAngles;
				// WorldAxisAdd and LocalAxisAdd both add end to the starting Euler angles in this
				// stub. DOTween applies the added rotation around world axes or local axes
				// respectively.
				delta = mode >= RotateMode.WorldAxisAdd ? end : end - from;
				if (mode == RotateMode.Fast)
					for (int i = 0; i < 3; i++) delta[i] = ((delta[i] % 360) + 540) % 360 - 180;
			}, p => set(Quaternion.Euler(p >= 1 && mode < RotateMode.WorldAxisAdd ? end : from + delta * p))));
		}
	}
}
