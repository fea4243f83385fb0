/*
 * Drives a two-item crafting window and a hint button for a stage-based dungeon game. Each time
 * the combination window is enabled it clears its slot toggles and copies the inventory into them
 * by index. It then sets its title from the stage state held on DdScene_MainGame.instance.
 * Pressing the check button counts the ticked toggles. When exactly two are ticked, their labels
 * are matched against the recipe for that state, and the Success or Fail panel is shown.
 * Confirming success swaps inventory items by ID and starts the stage's follow-up, while
 * DdWindow_Hint reads the same shared state to choose which highlight or particles to show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using LeTai.TrueShadow;
using Newtonsoft.Json.Linq;
using Zensator.DinoDungeonExplorer;

namespace Zensator.Dino
{
    /// <summary>
    /// Combination window whose ItemSlot toggles mirror the Inventory slots at the same index. Its
    /// title, recipe checks and success steps all branch on DdScene_MainGame.instance._state, so
    /// that state must be set before the window is opened or confirmed.
    /// </summary>
    public class DdWindow_Combination : DdBaseObject
    {
        /// <summary>
        /// Selectable slots shown in the window. Each one needs a Toggle plus children named
        /// Background (an Image) and Label (a Text), which every method looks up by name. It must
        /// hold at least as many entries as Inventory, because ListSetting indexes it with
        /// Inventory's indices.
        /// </summary>
        public GameObject[] ItemSlot;
        /// <summary>
        /// Inventory slot objects, each carrying a DdInventorySlot. Its icon sprite and ItemString
        /// are copied into the ItemSlot at the same index.
        /// </summary>
        public GameObject[] Inventory;

        /// <summary>
        /// Header text. Clear resets it to the bare prefix, and ListSetting appends the item name
        /// for the current state.
        /// </summary>
        public Text Title;
        /// <summary>
        /// Number of ticked toggles found by the last check. It is reset to 0 both by Clear and at
        /// the start of each OnClick_CombinationCheck.
        /// </summary>
        public int CheckCount;

        /// <summary>
        /// Failure panel and its message. They are shown when too few, too many or the wrong pair
        /// of items is selected.
        /// </summary>
        public GameObject Fail;
        public Text Fail_text;
        /// <summary>
        /// Success panel and its message. OnClick_CombinationCheck shows the panel, and
        /// OnClick_MixSuccess hides it again before applying the recipe.
        /// </summary>
        public GameObject Success;
        public Text Success_text;

        /// <summary>
        /// Object whose Animator plays Hint_Active after the Stage1_Ladder and Stage3_Dae recipes
        /// are confirmed.
        /// </summary>
        public GameObject Hint;

        /// <summary>
        /// Root whose first child must contain a child named Page1 with a DdDungeonPage. The
        /// Stage5_GetItem and Stage6_Stone success steps search that page's objects for the NPC
        /// entry.
        /// </summary>
        public GameObject StageRoot;

        /// <summary>
        /// Used by the Stage1_Hammer success step to close the reward window.
        /// </summary>
        public DdWindow_RewardItem check;

        /// <summary>
        /// Runs every time the window is activated, including after a successful combination has
        /// deactivated it. Clear must run first so that a slot whose inventory entry is now empty
        /// does not keep an old sprite, label or tick.
        /// </summary>
        public void OnEnable()
        {
            Clear();
            ListSetting();
        }

        /// <summary>
        /// Hides every slot by setting its background alpha to 0 and dropping its sprite. It also
        /// empties the label and unticks the toggle, so ListSetting only has to fill in the
        /// occupied slots.
        /// </summary>
        public void Clear()
        {
            Title.text = "만들아이템 : ";
            CheckCount = 0;

            foreach (GameObject item in ItemSlot)
            {
                // Color is a value type, so the alpha change only takes effect because the
                // modified copy is assigned back two lines below.
                Color itemColor = item.transform.Find("Background").GetComponent<Image>().color;
                itemColor.a = 0;
                item.transform.Find("Background").GetComponent<Image>().sprite = null;
                item.transform.Find("Background").GetComponent<Image>().color = itemColor;
                item.transform.Find("Label").GetComponent<Text>().text = "";
                item.GetComponent<Toggle>().isOn = false;
            }
        }

        /// <summary>
        /// Copies each inventory slot into the ItemSlot at the same index and decides which toggles
        /// can be picked, then sets the title from the stage state. For example, an inventory slot
        /// with both an icon and a non-empty ItemString gets a visible icon, that label and an
        /// interactable toggle. A slot with neither keeps alpha 0, an empty label and a disabled
        /// toggle.
        /// </summary>
        public void ListSetting()
        {
            for (int i = 0; i < Inventory.Length; i++)
            {
                // An icon makes the slot visible by copying the sprite and raising alpha to 1.
                // Without one, the label is blanked and the alpha stays at the 0 set by Clear.
                if (Inventory[i].GetComponent<DdInventorySlot>().ItemIcon.sprite != null)
                {
                    Color getitemColor = ItemSlot[i].transform.Find("Background").GetComponent<Image>().color;
                    getitemColor.a = 1;
                    ItemSlot[i].transform.Find("Background").GetComponent<Image>().sprite = Inventory[i].GetComponent<DdInventorySlot>().ItemIcon.sprite;
                    ItemSlot[i].transform.Find("Background").GetComponent<Image>().color = getitemColor;
                }
                else if(Inventory[i].GetComponent<DdInventorySlot>().ItemIcon.sprite == null)
                {
                    ItemSlot[i].transform.Find("Label").GetComponent<Text>().text = "";
                }

                // The label comes only from ItemString. So a slot that has an icon but an empty
                // ItemString keeps an empty label and ends up non-interactable.
                if (Inventory[i].GetComponent<DdInventorySlot>().ItemString != "")
                {
                    ItemSlot[i].transform.Find("Label").GetComponent<Text>().text = Inventory[i].GetComponent<DdInventorySlot>().ItemString;
                }


                // Whether a toggle can be used depends only on its label. That matters because
                // recipe matching compares label text and never looks at sprites.
                if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "")
                {
                    ItemSlot[i].GetComponent<Toggle>().interactable = false;
                }
                else if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text != "")
                {
                    ItemSlot[i].GetComponent<Toggle>().interactable = true;
                }
            }

            // These are independent ifs on distinct enum values, so at most one of them applies.
            // In any other state the title keeps the bare prefix from Clear. Each suffix is the
            // same item name that the matching success text in OnClick_CombinationCheck announces.
            if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_Hammer)
            {
                Title.text = "만들아이템 : 망치";
            }
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Ladder)
            {
                Title.text = "만들아이템 : 사다리";
            }

            if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Dae)
            {
                Title.text = "만들아이템 : 지렛대";
            }

            if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
            {
                Title.text = "만들아이템 : 화살";
            }
            if(DdScene_MainGame.instance._state == eCombinationState2.Stage4_Master)
            {
                Title.text = "만들아이템 : 지도";
            }
            if(DdScene_MainGame.instance._state == eCombinationState2.Stage5_GetItem)
            {
                Title.text = "만들아이템 : 방한용품";
            }
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Stone)
            {
                Title.text = "만들아이템 : 성검(강화)";
            }
        }

        public void OnClick_CombinationCheck()
        {
            // Recounts from zero on every press, so repeated presses do not add up.
            CheckCount = 0;

            for (int i = 0; i < ItemSlot.Length; i++)
            {
                if (ItemSlot[i].GetComponent<Toggle>().isOn)
                {
                    CheckCount++;
                }
                else if(!ItemSlot[i].GetComponent<Toggle>().isOn)
                {
                    continue;
                }
            }
            Debug.Log("CheckCount : " + CheckCount);

            // Only exactly two selections reach recipe matching. Zero or one selection gets one
            // Fail message, and three or more gets the other.
            if(CheckCount < 2)
            {
                Debug.Log("선택한 아이템 갯수가 적습니다.");
                Fail.SetActive(true);
                Fail_text.text = "선택한 아이템 갯수가 적습니다.";
            }
            else if(CheckCount >= 3)
            {
                Debug.Log("선택한 아이템 갯수가 너무 많습니다.");
                Fail.SetActive(true);
                Fail_text.text = "선택한 아이템 갯수가 너무 많습니다.";
            }
            else if(CheckCount == 2)
            {
                // True once the recipe pair is found.
                bool matched = false;

                // Every state branch below follows one pattern. The outer loop looks for a ticked
                // slot i whose label is the recipe's first part, and the inner loop looks for a
                // ticked slot j labelled with the second part. Since exactly two slots are ticked,
                // a hit means the pair is exactly those two, in either order. For example, with
                // slots 1 and 3 ticked, slot 3 holding the first part and slot 1 the second: i=1
                // fails the label test, i=3 passes, and j=1 matches.
                if(DdScene_MainGame.instance._state == eCombinationState2.Stage1_Hammer)
                {
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "망치 부품(위)")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "망치 부품(아래)")
                                        {
                                            Debug.Log("조합성공");
                                            // On a match the success text is set, Success is shown
                                            // and this window deactivates itself. The next
                                            // activation runs OnEnable again and rebuilds the
                                            // slots from the updated inventory.
                                            if(ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "망치 부품(위)" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "망치 부품(아래)")
                                            {
                                                Success_text.text = "망치 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                // The break above only leaves the inner loop, so this check is
                                // what stops the outer scan once a pair is found.
                                if(matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Reached when no ticked slot carries the first part, or none carries the
                    // second. One example is two ticked copies of the first part, where j never
                    // finds the second label.
                    if(!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Ladder)
                {
                    // The first part here is the same item name that the Stage1_Hammer title and
                    // success text announce. So this recipe needs the product of that earlier
                    // step, together with the second part.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if(ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "망치")
                            {
                                for(int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "사다리 부품")
                                        {
                                            Debug.Log("조합성공");
                                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "망치" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "사다리 부품")
                                            {
                                                Success_text.text = "사다리 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if(matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if(!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Dae)
                {
                    // Same two-part pattern as the branches above. After success,
                    // OnClick_MixSuccess moves the state on to Stage3_final.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지렛대_아래")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "지렛대_위")
                                        {
                                            Debug.Log("조합성공");
                                            if(ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지렛대_아래" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지렛대_위")
                                            {
                                                Success_text.text = "지렛대 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if (matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
                {
                    // In Stage4_Map, both labels share the item name used in this state's title
                    // and success text, and they differ only by their suffixes.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "화살_아래")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "화살_위")
                                        {
                                            Debug.Log("조합성공");
                                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "화살_아래" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "화살_위")
                                            {
                                                Success_text.text = "화살 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if (matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Master)
                {
                    // The labels here are the numbered pieces 1 and 2, which combine into the item
                    // named by the Stage4_Master title.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지도조각1")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "지도조각2")
                                        {
                                            Debug.Log("조합성공");
                                            if(ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지도조각1" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "지도조각2")
                                            {
                                                Success_text.text = "지도 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if (matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage5_GetItem)
                {
                    // Unlike the earlier recipes, this one's success step adds no inventory item.
                    // OnClick_MixSuccess removes both inputs and hands off to the NPC quiz
                    // instead.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "가죽")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "깃털")
                                        {
                                            Debug.Log("조합성공");
                                            if(ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "가죽" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "깃털")
                                            {
                                                Success_text.text = "방한용품 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if (matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
                else if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Stone)
                {
                    // Handled like Stage5_GetItem on success: both inputs are removed and the NPC
                    // quiz is triggered, with a different argument.
                    for (int i = 0; i < ItemSlot.Length; i++)
                    {
                        if (ItemSlot[i].GetComponent<Toggle>().isOn)
                        {
                            if (ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "성검")
                            {
                                for (int j = 0; j < ItemSlot.Length; j++)
                                {
                                    if (ItemSlot[j].GetComponent<Toggle>().isOn)
                                    {
                                        if (ItemSlot[j].transform.Find("Label").GetComponent<Text>().text == "강화석")
                                        {
                                            Debug.Log("조합성공");
                                            if(ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "성검" || ItemSlot[i].transform.Find("Label").GetComponent<Text>().text == "강화석")
                                            {
                                                Success_text.text = "성검(강화) 획득!";
                                            }
                                            Success.SetActive(true);
                                            matched = true;
                                            gameObject.SetActive(false);
                                            break;
                                        }
                                    }
                                }
                                if (matched)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (!matched)
                    {
                        Debug.Log("조합실패");
                        Fail.SetActive(true);
                        Fail_text.text = "선택한 아이템이 올바르지 않습니다.";
                    }
                }
            }
        }

        /// <summary>
        /// Applies the confirmed recipe for the current state: it hides Success, removes the two
        /// ingredient IDs from MainGame.Setting.Inventory, then either adds the product ID or
        /// starts a follow-up. It reads _state again instead of remembering which recipe matched,
        /// so the state must not change between the check and this call. Of all the branches, only
        /// Stage3_Dae moves _state on here.
        /// </summary>
        public void OnClick_MixSuccess()
        {
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Hammer)
            {
                Success.SetActive(false);
                // The hammer ID added in this branch is the same Item06 that the Stage1_Ladder
                // branch later removes as an ingredient.
                MainGame.Setting.Inventory.RemoveItem("Item04");
                MainGame.Setting.Inventory.RemoveItem("Item05");
                MainGame.Setting.Inventory.AddItem("Item06");
                check.OnClick_Close();
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Ladder)
            {
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item06");
                MainGame.Setting.Inventory.RemoveItem("Item01");
                // After this the inventory holds Item07, which is the ID that DdWindow_Hint looks
                // for in this same state to highlight the slot.
                MainGame.Setting.Inventory.AddItem("Item07");
                Hint.GetComponent<Animator>().Play("Hint_Active");
                // TI is switched off before its text is replaced and switched back on afterwards.
                // TI_Active is then played, so the message panel reappears with the new text and
                // its animation.
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.TI_text.text = "온전한 사다리로 높은 곳에 올라갈 수 있을 것 같아요!";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Dae)
            {
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item20");
                MainGame.Setting.Inventory.RemoveItem("Item21");
                MainGame.Setting.Inventory.AddItem("Item22");
                Hint.GetComponent<Animator>().Play("Hint_Active");
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.TI_text.text = "만든 지렛대를 NPC에게 줘볼까요?";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");

                // Stage3_final has no branch in ListSetting or OnClick_CombinationCheck. From now
                // on the title stays the bare prefix, and two selections show neither panel.
                DdScene_MainGame.instance._state = eCombinationState2.Stage3_final;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
            {
                // Only swaps the items; the state stays Stage4_Map.
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item28");
                MainGame.Setting.Inventory.RemoveItem("Item29");
                MainGame.Setting.Inventory.AddItem("Item30");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Master)
            {
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item26");
                MainGame.Setting.Inventory.RemoveItem("Item31");
                MainGame.Setting.Inventory.AddItem("Item32");
                // Uses the lobby scene's singleton, so DdScene_Lobby.instance must be set while
                // this runs.
                DdScene_Lobby.instance.final_Phase4.SetActive(true);
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage5_GetItem)
            {
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item35");
                MainGame.Setting.Inventory.RemoveItem("Item36");

                // The path is StageRoot's first child, then its child named Page1. If either is
                // missing, this line throws before any item is added back.
                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;

                // Takes the first page object whose RewardItemID is the string NPC and calls
                // OnTouch_Quiz on it with 5. If none matches, the two items have already been
                // removed and nothing else happens.
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                    {
                        pageObjects[i].GetComponent<DdDungeonPageObject>().OnTouch_Quiz(5);
                        break;
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Stone)
            {
                Success.SetActive(false);
                MainGame.Setting.Inventory.RemoveItem("Item38");
                MainGame.Setting.Inventory.RemoveItem("Item40");
                // Same lookup as the Stage5_GetItem branch, but the quiz is called with 7. No
                // product is added to the inventory here.
                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;

                for (int i = 0; i < pageObjects.Length; i++)
                {
                    if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                    {
                        pageObjects[i].GetComponent<DdDungeonPageObject>().OnTouch_Quiz(7);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hint button handler that reads the same shared stage state as the combination window. Only
    /// three states produce a visual hint.
    /// </summary>
    public class DdWindow_Hint : MonoBehaviour
    {
        /// <summary>
        /// Object carrying the DdInventory whose _slots are scanned for the ladder item ID.
        /// </summary>
        public GameObject inventory;
        public GameObject Particle_spider;
        public GameObject Particle_turtle;
        public GameObject Particle_rock;
        public GameObject Particle_box;
        public GameObject Particle_Door;
        public GameObject Particle_3stone;
        public GameObject Particle_Fish;
        public GameObject Particle_Tree;
        public GameObject Sign;
        public GameObject StageRoot;
        public GameObject Particle_book;
        public GameObject Particle_Hiddenbook;

        public GameObject Particle_Snowtree;
        public GameObject Particle_Snowbird;


        /// <summary>
        /// Always plays the ButtonEffect6 sound at volume 1 first, then shows the hint for the
        /// current state. The three checks test distinct states, so at most one of them runs per
        /// click, and any other state gets only the sound.
        /// </summary>
        public void OnClick_Hint()
        {
            JSoundManager.Instance.PlayEffectSync(DdBase.ButtonEffect6, 1f);
            #region Stage1Hint
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Ladder)
            {
                // Finds the first slot whose ItemName text is Item07, the ID added by the
                // Stage1_Ladder success step. It turns on the book particle, enables that slot's
                // TrueShadow and shows its Target child playing Cursor_Active. If no slot holds
                // Item07, nothing is shown.
                for (int i = 0; i < inventory.GetComponent<DdInventory>()._slots.Length; i++)
                {
                    if (inventory.GetComponent<DdInventory>()._slots[i].ItemName.text == "Item07")
                    {
                        Particle_book.SetActive(true);
                        inventory.GetComponent<DdInventory>()._slots[i].GetComponent<TrueShadow>().enabled = true;
                        inventory.GetComponent<DdInventory>()._slots[i].transform.Find("Target").gameObject.SetActive(true);
                        inventory.GetComponent<DdInventory>()._slots[i].transform.Find("Target").GetComponent<Animator>().Play("Cursor_Active");
                        break;
                    }
                }
            } 
            #endregion

            // Stage1_Back only turns on the hidden-book particle.
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Back)
            {
                Particle_Hiddenbook.SetActive(true);
            }

            // Stage5_GetItem turns on two particles together, hinting at the recipe that
            // OnClick_CombinationCheck expects in this state.
            if(DdScene_MainGame.instance._state == eCombinationState2.Stage5_GetItem)
            {
                Particle_Snowbird.SetActive(true);
                Particle_Snowtree.SetActive(true);
            }
        }
    }
}
