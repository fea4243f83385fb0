using UnityEngine;
using UnityEngine.UI;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// One inventory slot. Dragging its item onto a stage object selects the slot, then calls that
    /// object's handler, which reads Selected.
    /// </summary>
    public class DdInventorySlot : MonoBehaviour
    {
        public static DdInventorySlot Selected;

        public string ItemID = "";
        public Text ItemName;
        public Image ItemIcon;
        public string ItemString = "";

        public void OnClick_Select()
        {
            Selected = this;
        }
    }
}
