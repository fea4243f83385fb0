using UnityEngine;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// Base of the stage's objects. MainGame and Inventory are properties, not serialized fields, so
    /// a subclass may serialize a field of the same name.
    /// </summary>
    public class DdBaseObject : MonoBehaviour
    {
        public DdScene_MainGame MainGame => DdRoot.Instance.MainGame;

        public DdInventory Inventory => MainGame.Setting.Inventory;
    }
}
