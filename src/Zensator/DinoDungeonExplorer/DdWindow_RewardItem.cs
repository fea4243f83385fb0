/*
 * Reward popup shown when an item is picked up: OpenPopup fills in the title and icon, and closing
 * it checks the inventory slots for known item pairs, then reacts to the current DdScene_MainGame
 * state by showing a hint, an NPC line or popup, or a hidden page object. The pair checks run
 * before the state checks, so a state written by FindCombination is the one the later branches
 * read. Several branches reach into the first child of StageRoot and its Page1 or Page2
 * DdDungeonPage, relying on the page objects that page collected in its Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using DG.Tweening;
using System;

namespace Zensator.DinoDungeonExplorer
{
	public class DdWindow_RewardItem : JWindow_base
	{
		public Text ItemName;
		public Text ItemExplanation;
		public Image Image_Reward;
		/// <summary>
		/// Each entry must carry a DdInventorySlot whose ItemName text holds an item id such as
		/// Item04, since FindCombination compares that text directly.
		/// </summary>
		public GameObject[] ItemSlot;
		/// <summary>
		/// First prompt shown for a found pair; OnClick_Combination swaps it for CombinationUI2.
		/// </summary>
		public GameObject CombinationUI;
		public Text CombinationUI_Text;
		public GameObject CombinationUI2;
		/// <summary>
		/// Its first child must contain children named Page1 and Page2 with a DdDungeonPage, and
		/// those pages must have run Awake, or the lookups in OnClick_Close throw.
		/// </summary>
		public GameObject StageRoot;
		private string _itemID;
		/// <summary>
		/// The title is built from itemExplanation, while itemID only drives the digit check and
		/// the icon lookup.
		/// </summary>
		public void OpenPopup(string itemID, string itemExplanation )
		{
			gameObject.SetActive(true);
			_itemID = itemID;

			ItemName.text = string.Format ("{0} 획득!!",itemExplanation);
			// Strips every non-digit, so Item04 becomes 04 and parses to 4; int.Parse throws
			// FormatException when the id has no digits at all, so every id passed here must
			// contain one.
			var value = Regex.Replace(_itemID, @"\D", "");
			int.Parse (value);
			// The icon comes from the data lookup by the same id, and the image is enabled before
			// its sprite is set.
			var info = DdDataInfoManager.FindItem(itemID);
			Image_Reward.gameObject.SetActive (true);
			Image_Reward.sprite = info.Icon;
		}

		public void OnClick_Close()
		{
			gameObject.SetActive(false);
			// Each pair is checked in turn, so when several pairs are held the last state write
			// wins: holding Item04, Item05, Item06 and Item01 leaves the state at Stage1_Ladder.
			FindCombination ("Item04","Item05");
			FindCombination("Item06","Item01");
			FindCombination ("Item20","Item21");
			FindCombination("Item28","Item29");
			FindCombination ("Item27","Item30");
			FindCombination ("Item26","Item31");
			FindCombination ("Item35","Item36");
			FindCombination("Item38","Item40");

			// These are separate ifs rather than else-ifs, so each one reads the state afresh; the
			// GoLamp branch moves to Stage1_1_Glove, which no later check matches.
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_Book)
			{
				// Turning the hint off and back on before playing TI_Active makes it appear again
				// with the new text even if it was already showing.
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "츄르아에게 제작북을 전달해 볼까요?";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
			if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_GoLamp)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "고무장갑을 끼고 등불을 꺼볼까요?";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
				DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Glove;
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_Back)
			{
				// Reveals only the first Page2 object whose quiz id is Quiz00_Reward; the break
				// stops the search there.
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;

				for (int i = 0; i < pageObjects.Length; i++)
				{
					if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz00_Reward")
					{
						pageObjects[i].gameObject.SetActive(true);
						break;
					}
				}
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Potion)
			{
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild (0).Find ("Page1").GetComponent<DdDungeonPage> ()._pageObjects;
				for (int i = 0; i < pageObjects.Length; i++) {
					// The NPC is the first Page1 object whose reward id is the marker NPC, and its
					// NPC_texts must hold at least eight entries for index 7.
					if (pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.RewardItemID == "NPC") {
						pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.NPC_texts [7].SetActive (true);
						pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.NPC_texts [7].GetComponent<Animator> ().Play ("NPC_Active4");
						break;
					}
				}
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Food)
			{
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild (0).Find ("Page1").GetComponent<DdDungeonPage> ()._pageObjects;
				for (int i = 0; i < pageObjects.Length; i++) {
					if (pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.RewardItemID == "NPC") {
						// Hands off to the NPC's own click handler, the same path as tapping the
						// NPC.
						pageObjects [i].GetComponent<DdDungeonPageObject> ().OnClick_NPC ();
						break;
					}
				}
			}

			if(DdScene_MainGame.instance._state == eCombinationState2.Stage2_Fin)
			{
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild (0).Find ("Page1").GetComponent<DdDungeonPage> ()._pageObjects;
				for (int i = 0; i < pageObjects.Length; i++) {
					if (pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.RewardItemID == "NPC") {
						pageObjects [i].GetComponent<DdDungeonPageObject> ().OnClick_NPC ();
						break;
					}
				}
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage3_final)
			{
				// This ending goes through the lobby singleton, so DdScene_Lobby.instance must
				// already be set.
				DdScene_Lobby.instance.final_Phase3.SetActive (true);
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage4_Axe)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "획득한 도끼로 상자를 깨볼까요?";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
			{
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild (0).Find ("Page1").GetComponent<DdDungeonPage> ()._pageObjects;
				for (int i = 0; i < pageObjects.Length; i++) {
					if (pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.RewardItemID == "NPC") {
						pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.NPC_texts [2].SetActive (true);
						pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.NPC_texts [2].GetComponent<Animator> ().Play ("NPC_Active");
						break;
					}
				}
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage5_Snow)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "장갑을 찾았어요! 친구에게 주면 될 것 같아요!";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage5_Final)
			{
				DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild (0).Find ("Page1").GetComponent<DdDungeonPage> ()._pageObjects;
				for (int i = 0; i < pageObjects.Length; i++) {
					if (pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.RewardItemID == "NPC") {
						// Opens the NPC's final popup instead of a text line.
						pageObjects [i].GetComponent<DdDungeonPageObject> ().Setting.Popup_final_phase5.SetActive (true);
						break;
					}
				}
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage6_HolyWater)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "성수로 오염된 성검을 정화할 수 있을 것 같아요";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage6_Sword)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "성검으로 몬스터를 처치해볼까요?";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
			if(DdScene_MainGame.instance._state == eCombinationState2.Stage6_Fin)
			{
				DdScene_MainGame.instance.Setting.TI.SetActive(false);
				DdScene_MainGame.instance.Setting.TI_text.text = "이번에야말로 물리칠 수 있는 기회에요!";
				DdScene_MainGame.instance.Setting.TI.SetActive(true);
				DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
			}
		}
		/// <summary>
		/// For each slot that holds Item1, it scans every slot again for Item2, so the branch for a
		/// pair runs once per matching pair of slots and repeats when an id sits in more than one
		/// slot.
		/// </summary>
		public void FindCombination(string Item1,string Item2)
		{
			for (int i = 0; i < ItemSlot.Length; i++) 
			{
				if( ItemSlot[i].GetComponent<DdInventorySlot>().ItemName.text == Item1 )
				{
					for (int j = 0; j < ItemSlot.Length; j++) 
					{
						if( ItemSlot[j].GetComponent<DdInventorySlot>().ItemName.text == Item2 )
						{
							// Logs every match, including pairs that no branch below handles.
							Debug.Log (string.Format("조합가능 : {0},{1}",Item1,Item2));
							// Only the first three pairs change the game state; the others only
							// show the prompt or a hint.
							if(Item1 == "Item04" && Item2 == "Item05")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "망치를 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
								DdScene_MainGame.instance._state = eCombinationState2.Stage1_Hammer;
							}
							else if(Item1 == "Item06" && Item2 == "Item01")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "온전한 사다리를 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
								DdScene_MainGame.instance._state = eCombinationState2.Stage1_Ladder;
							}
							else if(Item1 == "Item20" && Item2 == "Item21")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "온전한 지렛대를 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
                                DdScene_MainGame.instance._state = eCombinationState2.Stage3_Dae;
							}
							else if(Item1 == "Item28" && Item2 == "Item29")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "온전한 화살을 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
							}
							else if(Item1 == "Item27" && Item2 == "Item30")
							{
								// This pair shows a hint instead of the combination prompt.
								DdScene_MainGame.instance.Setting.TI.SetActive(false);
								DdScene_MainGame.instance.Setting.TI_text.text = "NPC가 부탁한 재료를 다 모았어요!";
								DdScene_MainGame.instance.Setting.TI.SetActive(true);
								DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
							}
							else if(Item1 == "Item26" && Item2 == "Item31")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "온전한 지도를 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
							}
							else if(Item1 == "Item35" && Item2 == "Item36")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "온전한 방한용품을 만들 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
							}
							else if(Item1 == "Item38" && Item2 == "Item40")
							{
								CombinationUI.SetActive (true);
								CombinationUI_Text.text = "성검을 강력하게 강화 할 수 있게 됐어요!\n적합한 아이템을 골라 만들어 볼까요 ? ";
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Button handler that moves from the first prompt to the second combination panel.
		/// </summary>
		public void OnClick_Combination()
		{
			CombinationUI.SetActive (false);
			CombinationUI2.SetActive (true);
		}
	}
}
