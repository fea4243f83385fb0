using UnityEngine;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// The player's items, one per slot. The slot's ItemName label shows the item ID, which the
    /// stage scripts compare, and ItemString holds the item's name, which the combination window
    /// lists.
    /// </summary>
    public class DdInventory : MonoBehaviour
    {
        public DdInventorySlot[] _slots;

        public void Awake()
        {
            _slots = GetComponentsInChildren<DdInventorySlot>(true);
        }

        /// <summary>
        /// Fills the first empty slot; with every slot taken the item is not added.
        /// </summary>
        public void AddItem(string itemID)
        {
            foreach (var slot in _slots)
            {
                if (string.IsNullOrEmpty(slot.ItemID))
                {
                    var info = DdDataInfoManager.FindItem(itemID);
                    SetSlot(slot, itemID, info.Icon, info.Name);
                    return;
                }
            }
        }

        /// <summary>
        /// Empties the first slot holding the item; nothing happens when none holds it.
        /// </summary>
        public void RemoveItem(string itemID)
        {
            foreach (var slot in _slots)
            {
                if (slot.ItemID == itemID)
                {
                    SetSlot(slot, "", null, "");
                    return;
                }
            }
        }

        public void ClearItem()
        {
            foreach (var slot in _slots)
            {
                SetSlot(slot, "", null, "");
            }
        }

        private void SetSlot(DdInventorySlot slot, string itemID, Sprite icon, string itemString)
        {
            slot.ItemID = itemID;
            slot.ItemName.text = itemID;
            slot.ItemIcon.sprite = icon;
            slot.ItemString = itemString;
        }
    }
}
