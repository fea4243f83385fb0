using UnityEngine;

namespace DinoDungeonExample
{
    /// <summary>
    /// A button's persistent call, as Unity's inspector wires it: a command on the button's path
    /// whose method the button's own object lacks goes to Target's object.
    /// </summary>
    public class PersistentCall : MonoBehaviour
    {
        public Component Target;
    }
}
