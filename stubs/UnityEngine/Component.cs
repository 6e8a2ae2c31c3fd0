// Plain stand-in of the game engine's components: Component, Behaviour (enabled) and MonoBehaviour
// (scripts, with coroutines and Invoke).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonCloned] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Collider collider { get { return owner.collider; } }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        [NonCloned] internal bool awoken, started, live;

        /// <summary>false runs OnDisable and stops Update; true runs OnEnable, and Start before the
        /// next Update if it has not run yet.</summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (destroyed || owner == null || !owner.activeInHierarchy || Engine.loading) return;
                if (!awoken) Engine.Awaken(this);
                else if (value) Engine.Enable(this);
                else Engine.Disable(this);
            }
        }
        /// <summary>
        /// Internal here, while Unity's Behaviour.isActiveAndEnabled is public, so scripts cannot
        /// read it.
        /// </summary>
        internal bool isActiveAndEnabled { get { return isEnabled && !destroyed && owner.activeInHierarchy; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo m = Engine.Method(GetType(), methodName, 0);
            return Engine.StartCoroutine(this, m == null ? null : (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }

        /// <summary>Calls the method by name after the delay (scaled time).</summary>
        public void Invoke(string methodName, float time)
        {
            // Unlike Unity, where Invoke is not a coroutine, this stub runs it as one with no
            // method name, so StopCoroutine by name never cancels it, and there is no
            // CancelInvoke.
            StartCoroutine(InvokeLater(methodName, time));
        }
        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }
}
