// Stand-in for the Unity engine, not the engine: a script. Its messages (Awake, Start, Update, ...)
// are found by name and sent by Engine.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine, null);
        }

        public void StartCoroutine(string methodName, object value = null)
        {
            object[] args = value == null ? null : new[] { value };
            Engine.StartRoutine(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(this, null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Repeat(this, methodName, time, repeatRate);
        }
    }
}
