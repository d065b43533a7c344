// Stand-in for Unity's UI, not the engine: the host flips it when clicked.
namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
