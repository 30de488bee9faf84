// Stands in for UnityEngine.Behaviour and MonoBehaviour: script messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				(this as MonoBehaviour)?.EnabledChanged();
			}
		}
		public bool isActiveAndEnabled => on && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		internal bool Live => !destroyed && awoken && enabled && go.activeInHierarchy;

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled && go.activeInHierarchy) Send("OnEnable");
		}

		internal void Sleep()
		{
			StopAllCoroutines();
			if (enabled && awoken) Send("OnDisable");
		}

		internal void EnabledChanged()
		{
			if (awoken && go.activeInHierarchy) Send(enabled ? "OnEnable" : "OnDisable");
		}

		internal void Send(string message)
		{
			MethodInfo m;
			lock (messages)
			{
				if (!messages.TryGetValue((GetType(), message), out m))
				{
					for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
						m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					messages[(GetType(), message)] = m;
				}
			}
			if (m == null) return;
			try
			{
				if (m.Invoke(this, null) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			routines.Add(c);
			c.Step();
			return c;
		}
		public void StopCoroutine(Coroutine routine) => routine?.Stop();
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.Runs(routine)) c.Stop();
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines.ToArray()) c.Stop();
		}
		internal void TickCoroutines()
		{
			foreach (Coroutine c in routines.ToArray()) c.Tick();
		}

		public static void print(object message) => Debug.Log(message);

		internal override void ResetCopy()
		{
			awoken = started = false;
			routines = new List<Coroutine>();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		Coroutine waitFor;
		float wakeAt;
		int steppedFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Runs(IEnumerator routine) => stack.Contains(routine);

		internal void Stop()
		{
			done = true;
			owner.routines.Remove(this);
		}

		internal void Tick()
		{
			if (done || steppedFrame == Time.frameCount || (waitFor != null && !waitFor.done) || Time.time < wakeAt - Host.Slack) return;
			Step();
		}

		internal void Step()
		{
			steppedFrame = Time.frameCount;
			waitFor = null;
			wakeAt = 0;
			while (stack.Count > 0 && !done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (done) return;
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (current is Coroutine c) waitFor = c;
				else if (current is WaitForSeconds w) wakeAt = Time.time + w.seconds;
				return;
			}
			Stop();
		}
	}
}
