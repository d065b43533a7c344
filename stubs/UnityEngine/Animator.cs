// Stand-in for the Unity engine, not the engine: bools, and a current state that goes back to the
// default state once its length (set by the host) has passed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, float> lengths = new Dictionary<string, float>();
        public string defaultState = "Idle";
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;
        double until;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration)
        {
            state = stateName;
            until = Engine.time + (lengths.TryGetValue(stateName, out float length) ? length : 0f);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = Engine.time < until ? state : defaultState };
        }
    }
}
