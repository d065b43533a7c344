// Stand-in for Unity's UI, not the engine: the host sets the chosen value.
namespace UnityEngine.UI
{
    public class Dropdown : Behaviour
    {
        public int value;
    }
}
