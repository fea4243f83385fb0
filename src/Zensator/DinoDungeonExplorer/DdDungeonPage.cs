/*
 * Dungeon page that, on Awake, caches every DdDungeonPageObject beneath it, inactive ones
 * included, for other code to search.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zensator.DinoDungeonExplorer {
	public class DdDungeonPage : DdBaseObject
	{
		public DdDungeonPageObject[] PageObjects {
			get {
				return _pageObjects;
			}
		}

		public DdDungeonPageObject[] _pageObjects;
		public Text DescText;

		public virtual void Awake ()
		{
			_pageObjects = GetComponentsInChildren<DdDungeonPageObject> (true);
		}
	}
}
