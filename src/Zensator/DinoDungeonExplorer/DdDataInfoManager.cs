using System;
using System.Linq;
using UnityEngine;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// The item table, set on the scene object: each item's ID, name and icon.
    /// </summary>
    public class DdDataInfoManager : MonoBehaviour
    {
        [Serializable]
        public class NItem
        {
            public string ID;
            public string Name;
            public Sprite Icon;
        }

        public NItem[] Items = new NItem[0];

        /// <summary>
        /// Returns null when no item has this ID.
        /// </summary>
        public static NItem FindItem(string itemID)
            => DdRoot.Instance.Manager.DataInfoManager.Items.FirstOrDefault(i => i.ID == itemID);
    }
}
