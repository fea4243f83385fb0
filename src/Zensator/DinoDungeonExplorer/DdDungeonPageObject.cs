using System;
using UnityEngine;
using UnityEngine.UI;
using Zensator.DinoDungeonExplorer.UI;
using DG.Tweening;


namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// Component for one clickable object on a dungeon page. Its behaviour is chosen by what is
    /// filled in on Setting and by which public handler the scene wires to its click, drop or
    /// button event.
    /// </summary>
    public class DdDungeonPageObject : DdBaseObject
    {
        /// <summary>
        /// Inspector-configured data, which the handlers also change at run time. QuizID,
        /// MinigameType, RewardItemID, RewardObjectID, RewardExplanation and ConditionItemIDs[0]
        /// are overwritten to mark a step as used, so the serialized values only describe the
        /// object's starting state.
        /// </summary>
        public NSetting Setting = new NSetting();
        /// <summary>
        /// Runtime lock state, read by OnTouch and UnlockItem.
        /// </summary>
        public NState State = new NState();

        /// <summary>
        /// Serializable so Unity can show and save it on the component. It groups gate settings,
        /// reward settings and the scene object references that the stage handlers switch on and
        /// off.
        /// </summary>
        [Serializable]
        public class NSetting
        {
            public string ObjectID = "";
            /// <summary>
            /// Applied in Awake. An object serialized with Active false starts hidden until another
            /// handler activates it, for example through the page-object searches below.
            /// </summary>
            public bool Active = true;
            /// <summary>
            /// Only element 0 is compared by OnTouch, and against the selected slot's ItemID. After
            /// a match it is set to "", so the same key cannot unlock the object twice.
            /// </summary>
            public string[] ConditionItemIDs = new string[0];
            /// <summary>
            /// A non-empty ID makes OnTouch start this quiz while locked. It is cleared to "" when
            /// the quiz callback reports success.
            /// </summary>
            public string QuizID;
            /// <summary>
            /// eMinigameType.None means there is no minigame gate. Any other value is started by
            /// OnTouch or by one of the temptemp/GoPage handlers, and it is reset to None after a
            /// successful run.
            /// </summary>
            public eMinigameType MinigameType;
            public string LockMessage;
            public string UnlockMessage;
            /// <summary>
            /// When true, the object is deactivated with SetActive(false) after its reward is
            /// handed out. When false, the reward step leaves it active.
            /// </summary>
            public bool UnlockDestroy;
            public bool isCorrect;
            /// <summary>
            /// Besides naming the item added to the inventory, this field also serves as the
            /// object's role tag in the stage handlers: "NPC" marks the character object, and item
            /// IDs identify which scene object was clicked. Blanking it after a reward therefore
            /// also removes the object from those comparisons.
            /// </summary>
            public string RewardItemID;
            public string RewardExplanation;
            /// <summary>
            /// Guide text written into the scene's TI_text before TI is shown again. Handlers skip
            /// the display when it equals "".
            /// </summary>
            [Header("TI텍스트")]
            public string Text_TI;
            public string RewardObjectID;
            /// <summary>
            /// Any value above 0 opens that dungeon page. It is never cleared here, so an object
            /// that stays active can open the page again on every rewarding touch.
            /// </summary>
            public int OpenPageID;

            /// <summary>
            /// Hint objects that the stage handlers hide once the matching step is solved.
            /// </summary>
            [Header("힌트")]
            public GameObject Hint_Spider;
            public GameObject Hint_Turtle;
            public GameObject Hint_Rock;
            public GameObject Hint_Door;
            public GameObject Hint_Fish;
            public GameObject Hint_Tree;
            public GameObject Hint_HiddenBook;
            public GameObject[] Hint_Stone;

            /// <summary>
            /// Smoke effects switched on when an obstacle object is removed: Smoke_Box in the
            /// potion and axe steps, and Smoke_Snow in the snow step.
            /// </summary>
            [Header("스모오크")]
            public GameObject Smoke_Rock;
            public GameObject Smoke_Fish;
            public GameObject Smoke_Tree;
            public GameObject Smoke_Box;
            public GameObject Smoke_Snow;

            [Header("기타")]
            public GameObject Hint;
            public GameObject Hint_Box;
            /// <summary>
            /// The page this object sits on. Awake fills it with the parent object when it is left
            /// empty, and GoPage2, GoPage3, GoFinal and the Stage3_Bottle branch read its
            /// DdDungeonPage._pageObjects list.
            /// </summary>
            public GameObject DungeonPage;
            public GameObject Block_left;
            public GameObject Block_right;
            public GameObject Block_turtle;
            public GameObject Door_up;
            public GameObject Door_down;
            public GameObject Door_middle;
            /// <summary>
            /// Parent of the instantiated stage. Its first child is searched for "Page1" or
            /// "Page2", and that child's name decides the quiz grade in OnTouch_Quiz, so the stage
            /// prefab must be its first child.
            /// </summary>
            public GameObject StageRoot;
            /// <summary>
            /// Of the final popups, only Popup_final_phase1 is opened in this class: by Item08
            /// during Stage1_RecipeOpen and by GoFinal.
            /// </summary>
            [Header("최종 팝업")]
            public GameObject Popup_final_phase1;
            public GameObject Popup_final_phase2;
            public GameObject Popup_final_phase3;
            public GameObject Popup_final_phase4;
            public GameObject Popup_final_phase5;
            public GameObject Popup_final_phase6;
            public GameObject[] Reds;
            public GameObject[] Blues;
            public GameObject[] Yellows;
            public GameObject Hint_Book;
            /// <summary>
            /// Speech objects addressed by fixed index: 1, 3, 4, 5, 6, 8 and 9 are used. The array
            /// needs enough entries for every index a reached branch touches; for example, index 9
            /// needs ten entries. Most NPC branches hide all of them before showing one.
            /// </summary>
            public GameObject[] NPC_texts;
            /// <summary>
            /// Two NPC figures. Index 0 and index 1 are swapped between Stage1_1_Glove and
            /// Stage1_Back.
            /// </summary>
            public GameObject[] NPC;
            /// <summary>
            /// BowCheck and ArrowCheck are used as pending markers in Stage4_Map. Delivering the
            /// matching item deactivates each one, and once both are inactive the follow-up NPC
            /// text plays.
            /// </summary>
            public GameObject BowCheck;
            public GameObject ArrowCheck;
            public GameObject Hint_Snowtree;
            public GameObject Hint_Snowbird;
            public int number;
        }

        /// <summary>
        /// Runtime-only lock data, kept separate from the configured Setting.
        /// </summary>
        [Serializable]
        public class NState
        {
            /// <summary>
            /// While true, OnTouch runs the gate checks and UnlockItem does nothing at all,
            /// including the score increase.
            /// </summary>
            public bool Locked;
        }

        /// <summary>
        /// Applies the configured active flag and fills in a missing DungeonPage. When DungeonPage
        /// is left empty, the object is expected to have a parent transform.
        /// </summary>
        public virtual void Awake()
        {
            gameObject.SetActive(Setting.Active);
            if (Setting.DungeonPage == null)
            {
                Setting.DungeonPage = transform.parent.gameObject;
            }
        }
        /// <summary>
        /// Gates are tried in a fixed order while locked: the condition item, then the quiz, then
        /// the minigame. If none applies, the lock message is shown and the method returns. The
        /// quiz and minigame callbacks clear their gate, unlock the object and call OnTouch again,
        /// so the reward block runs after the asynchronous result arrives.
        /// </summary>
        public virtual void OnTouch()
        {
            Debug.Log("[OnTouch]" + name);
            
            if (State.Locked)
            {
                DdInventorySlot item = DdInventorySlot.Selected;
                // Example: ConditionItemIDs is {"Key"} and the selected slot's ItemID is "Key".
                // The unlock message is shown, Key is removed and the entry becomes "". If no
                // QuizID or minigame is set, the check further down unlocks the object and the
                // reward block runs in this same call.
                if (Setting.ConditionItemIDs.Length > 0 && item != null && Setting.ConditionItemIDs[0] == item.ItemID)
                {
                    if (!String.IsNullOrEmpty(Setting.UnlockMessage))
                        MainGame.ShowMessageBox(eMessageBoxType.OK, Setting.UnlockMessage);

                    Inventory.RemoveItem(item.ItemID);
                    Setting.ConditionItemIDs[0] = "";
                }
                else if (!String.IsNullOrEmpty(Setting.QuizID))
                {
                    MainGame.StartQuiz(Setting.QuizID, (succeed) =>
                    {
                        if(!succeed)
                        {
                            // A failed quiz leaves QuizID and Locked as they were, so the next
                            // touch offers the quiz again.
                            return;
                        }
                        Setting.QuizID = "";
                        State.Locked = false;
                        // Re-entering with Locked false skips every gate and goes straight to the
                        // reward block.
                        OnTouch();
                    });
                }
                else if (Setting.MinigameType != eMinigameType.None)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if(!succeed)
                        {
                            // On a failed minigame nothing is cleared, so a later touch restarts
                            // the same minigame.
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                        OnTouch();
                    });
                }
                else
                {
                    if (!String.IsNullOrEmpty(Setting.LockMessage))
                        MainGame.ShowMessageBox(eMessageBoxType.OK, Setting.LockMessage);

                    return;
                }

                // Unlocks only when no later gate remains. After a condition item is used on an
                // object that also has a quiz, the object stays locked; on the next touch element
                // 0 is "" and no longer matches, so the quiz branch is taken. While a quiz or
                // minigame has not yet reported back, its field is still set here and the reward
                // block below is skipped.
                if (String.IsNullOrEmpty(Setting.QuizID) && Setting.MinigameType == eMinigameType.None)
                    State.Locked = false;
            }
            
            // At most one reward is handed out per call, in priority order: inventory item, then
            // reward object, then page. Item and object IDs are blanked once used, so repeated
            // touches move down the list.
            if (!State.Locked)
            {
                if (!String.IsNullOrEmpty(Setting.RewardItemID))
                {
                    Inventory.AddItem(Setting.RewardItemID);
                    MainGame.OpenRewardItemPopup(Setting.RewardItemID, Setting.RewardExplanation);
                    Setting.RewardItemID = "";
                    Setting.RewardExplanation = "";
                }
                else if (!String.IsNullOrEmpty(Setting.RewardObjectID))
                {
                    MainGame.OpenRewardObject(Setting.RewardObjectID);
                    Setting.RewardObjectID = "";
                    Setting.RewardExplanation = "";
                }
                else if (Setting.OpenPageID > 0)
                {
                    MainGame.OpenDungeonPage(Setting.OpenPageID);
                }

                // Runs after any reward, and also when nothing was configured. UnlockDestroy alone
                // decides whether the object stays visible.
                gameObject.SetActive(!Setting.UnlockDestroy);
            }
        }

        /// <summary>
        /// Stores the dropped slot in the shared DdInventorySlot.Selected so that OnTouch sees it
        /// as the chosen item. This method does not clear it afterwards.
        /// </summary>
        public virtual void OnDrop(DdInventorySlot item)
        {
            DdInventorySlot.Selected = item;
            OnTouch();
        }
        /// <summary>
        /// Click handler for the stage 1 puzzles and for Stage3_Dae. It branches on the shared
        /// state and on this object's RewardItemID. The transitions done here are: Stage1_Ladder to
        /// Stage1_Book, Stage1_1_Glove (through Item12) to Stage1_Back, Stage1_Back (through
        /// Item08) to Stage1_1_Back, and Stage1_1_Potion (through Item16) to Stage1_1_Food.
        /// </summary>
        public void OnClick_Phase1_1()
        {
            Debug.Log("[OnTouch]" + name);
            JSoundManager.Instance.PlayEffectSync("Drop", 1f, 0);
            DdInventorySlot item = DdInventorySlot.Selected;
            DdDungeonPageObject[] pageObjects;
            // Uses <, so every eCombinationState2 value whose underlying number is below
            // Stage1_Book's is handled here. Reordering the enum changes which states take this
            // branch.
            if (DdScene_MainGame.instance._state < eCombinationState2.Stage1_Book)
            {
                // Items 01, 04 and 05 are handed out as rewards. Every other object only shows its
                // Text_TI line. The else-if below is the exact complement of this test.
                if (Setting.RewardItemID != "Item01" && Setting.RewardItemID != "Item04" && Setting.RewardItemID != "Item05")
                {
                    if (Setting.Text_TI != "")
                    {
                        // Switching TI off and on again resets the object before TI_Active is
                        // played, so a second message restarts its animation.
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    }
                }
                else if (Setting.RewardItemID == "Item01" || Setting.RewardItemID == "Item04" || Setting.RewardItemID == "Item05")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Ladder)
            {
                // With nothing selected the click does nothing in this state. A selected item that
                // does not match simply falls out of the chain.
                if (item != null)
                {
                    // Compares the slot's displayed ItemName text rather than ItemID, which is
                    // what OnTouch compares, so this check depends on the label text equalling the
                    // item ID.
                    if (Setting.RewardItemID == "Item02" && item.ItemName.text == "Item07")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        
                        pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        // Hands out Item02 and blanks this object's RewardItemID before the state
                        // moves on. OnClick_NPC later removes Item02 in Stage1_Book.
                        UnlockItem();

                        Setting.Hint_Book.SetActive(false);
                        Setting.Hint.GetComponent<Animator>().Play("Hint_Idle");
                        // Returns the dropped slot's cursor, target marker and TrueShadow to their
                        // unselected look, because the slot is emptied just after.
                        item.transform.Find("Target").GetComponent<Animator>().Play("Cursor_Idle");
                        item.transform.Find("Target").gameObject.SetActive(false);
                        item.gameObject.GetComponent<LeTai.TrueShadow.TrueShadow>().enabled = false;
                        MainGame.Setting.Inventory.RemoveItem("Item07");

                        // Advancing the state here takes this click out of the Stage1_Ladder
                        // branch on any later click.
                        DdScene_MainGame.instance._state = eCombinationState2.Stage1_Book;
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_RecipeOpen)
            {
                // In Stage1_RecipeOpen, only the Item08 object reacts; it opens the first final
                // popup.
                if (Setting.RewardItemID == "Item08")
                {
                    Setting.Popup_final_phase1.SetActive(true);
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1)
            {
                // The NPC object is excluded, so clicking the character in Stage1_1 does not
                // overwrite the guide text.
                if (Setting.RewardItemID != "NPC" && Setting.Text_TI != "")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                    DdScene_MainGame.instance.Setting.TI.SetActive(true);
                    DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_GoLamp)
            {
                // In Stage1_1_GoLamp, the Item09 lamp only shows a fixed message and cannot be
                // taken. The Item10 object is handed out, and the Item11 object shows its own
                // text.
                if (Setting.RewardItemID == "Item09")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    DdScene_MainGame.instance.Setting.TI_text.text = "등불이 너무 뜨거워 등불을 끌 수 없어요.";
                    DdScene_MainGame.instance.Setting.TI.SetActive(true);
                    DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");

                }
                else if (Setting.RewardItemID == "Item10")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
                else if(Setting.RewardItemID == "Item11")
                {
                    if (Setting.Text_TI != "")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Glove)
            {
                if (item != null)
                {
                    if (Setting.RewardItemID == "Item09" && item.ItemName.text == "Item10")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        MainGame.Setting.Inventory.RemoveItem("Item10");
                        gameObject.GetComponent<Animator>().Play("Lamp_Active");
                        Setting.NPC_texts[5].SetActive(true);
                        Setting.NPC_texts[5].GetComponent<Animator>().Play("NPC_Active");
                        pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        for (int i = 0; i < pageObjects.Length; i++)
                        {
                            if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item12")
                            {
                                pageObjects[i].gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }
                // Independent of the drop check above, so a plain click on the revealed Item12
                // object is handled here. Nothing happens unless OpenPageID is above 0.
                if (Setting.RewardItemID == "Item12")
                {
                    if (Setting.OpenPageID > 0)
                    {
                        MainGame.OpenDungeonPage(Setting.OpenPageID);
                        Setting.NPC[0].SetActive(false);
                        Setting.NPC[1].SetActive(false);
                        foreach (var npcText in Setting.NPC_texts)
                        {
                            npcText.SetActive(false);
                        }
                        // Moving to Stage1_Back enables the Item13 and Item08 branches below on
                        // later clicks.
                        DdScene_MainGame.instance._state = eCombinationState2.Stage1_Back;

                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        DdScene_MainGame.instance.Setting.TI_text.text = "츄르아에게 전달할 책을 찾아볼까요?";
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                        pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        for (int i = 0; i < pageObjects.Length; i++)
                        {
                            if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item13")
                            {
                                pageObjects[i].gameObject.SetActive(true);
                                break;
                            }
                        }
                        // This object hides itself after revealing Item13, so the step cannot be
                        // repeated.
                        Setting.Hint.GetComponent<Animator>().Play("Hint_Active");
                        gameObject.SetActive(false);
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Back)
            {
                // When UnlockItem hands out Item13, it blanks RewardItemID, so the Item08 test
                // below cannot match in the same call.
                if (Setting.RewardItemID == "Item13")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    Setting.Hint.GetComponent<Animator>().Play("Hint_Idle");
                    Setting.Hint_HiddenBook.SetActive(false);
                    UnlockItem();
                }
                if (Setting.RewardItemID == "Item08")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    DdScene_MainGame.instance.Setting.TI_text.text = "츄르아에게 책을 전달해 볼까요?";
                    DdScene_MainGame.instance.Setting.TI.SetActive(true);
                    DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    // Unlike the Item12 branch, this opens OpenPageID without checking that it is
                    // above 0.
                    MainGame.OpenDungeonPage(Setting.OpenPageID);
                    Setting.NPC[0].SetActive(false);
                    Setting.NPC[1].SetActive(true);
                    foreach (var npcText in Setting.NPC_texts)
                    {
                        npcText.SetActive(false);
                    }

                    pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                    for (int i = 0; i < pageObjects.Length; i++)
                    {
                        // Re-enables the button on the first "NPC" object found on Page1, so the
                        // character can receive Item13 in Stage1_1_Back.
                        if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                        {
                            pageObjects[i].GetComponent<Button>().interactable = true;
                            break;
                        }
                    }
                    DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Back;
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Back)
            {
                if (item != null)
                {
                    // Item13 dropped on the NPC is removed from the inventory. Disabling NPC[1]'s
                    // button stops further clicks on that figure.
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item13")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        MainGame.Setting.Inventory.RemoveItem("Item13");
                        Setting.NPC_texts[6].SetActive(true);
                        Setting.NPC_texts[6].GetComponent<Animator>().Play("NPC_Active3");
                        Setting.NPC[1].GetComponent<Button>().interactable = false;
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Potion)
            {
                if (item != null)
                {
                    // Dropping Item15 on the Item11 object uses it up, shows box smoke, reveals
                    // the Item16 object and hides this one.
                    if (Setting.RewardItemID == "Item11" && item.ItemName.text == "Item15")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        MainGame.Setting.Inventory.RemoveItem("Item15");
                        Setting.Smoke_Box.SetActive(true);

                        pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        for (int i = 0; i < pageObjects.Length; i++)
                        {
                            if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item16")
                            {
                                pageObjects[i].gameObject.SetActive(true);
                                break;
                            }
                        }
                        gameObject.SetActive(false);
                    }
                }
                // Clicking the revealed Item16 object hands it out and moves the state to
                // Stage1_1_Food.
                if (Setting.RewardItemID == "Item16")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();

                    DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Food;
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Dae)
            {
                // In Stage3_Dae, both Item20 and Item21 are handed out on a plain click.
                if (Setting.RewardItemID == "Item20" || Setting.RewardItemID == "Item21")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
            }
        }

        /// <summary>
        /// Click handler for Stage3_Bottle. Every object other than Item19, including the NPC,
        /// shows its Text_TI line. The Item19 object is handed out, and a drop of Item19 on the NPC
        /// uses it up in the same call.
        /// </summary>
        public void OnClick_Phase3()
        {
            Debug.Log("[OnTouch]" + name);
            JSoundManager.Instance.PlayEffectSync("Drop", 1f, 0);
            DdInventorySlot item = DdInventorySlot.Selected;
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Bottle)
            {
                if (Setting.RewardItemID != "Item19")
                {

                    if (Setting.Text_TI != "")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    }
                }
                else if (Setting.RewardItemID == "Item19")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    UnlockItem();
                }

                // Runs after the text display above, so an Item19 drop on the NPC first shows the
                // NPC's text and then hides TI again.
                if (item != null)
                {
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item19")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        MainGame.Setting.Inventory.RemoveItem("Item19");

                    }
                }
            }
        }

        /// <summary>
        /// Click handler for stage 4. In Stage4_Axe, dropping Item24 on the Item25 obstacle removes
        /// it and reveals Item26, and clicking Item26 opens quiz window 4. In Stage4_Map, items 27
        /// to 29 are handed out.
        /// </summary>
        public void OnClick_Phase4()
        {
            Debug.Log("[OnTouch]" + name);
            JSoundManager.Instance.PlayEffectSync("Drop", 1f, 0);
            DdInventorySlot item = DdInventorySlot.Selected;

            DdDungeonPageObject[] pageObjects;
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Axe)
            {
                // The Item25 obstacle never shows its own text; it only reacts to an Item24 drop.
                if (Setting.RewardItemID != "Item25")
                {
                    if (Setting.Text_TI != "")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    }
                }

                if (item != null)
                {
                    if (Setting.RewardItemID == "Item25" && item.ItemName.text == "Item24")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        MainGame.Setting.Inventory.RemoveItem("Item24");
                        Setting.Smoke_Box.SetActive(true);
                        // Hides the obstacle before searching Page1. The search matches on Item26,
                        // so this object is not affected by it.
                        gameObject.SetActive(false);

                        pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        for (int i = 0; i < pageObjects.Length; i++)
                        {
                            if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item26")
                            {
                                pageObjects[i].gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }
                if (Setting.RewardItemID == "Item26")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    // Item26 is not handed out here. The click opens Window_Quiz[4] through
                    // OnTouch_Quiz instead.
                    OnTouch_Quiz(4);
                }
            }
            // A separate if rather than else-if. Nothing in the Axe block changes the state, so at
            // most one of the two blocks runs per call.
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
            {
                if (Setting.RewardItemID == "Item27" || Setting.RewardItemID == "Item28" || Setting.RewardItemID == "Item29")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    UnlockItem();
                }
            }
        }
        /// <summary>
        /// Click handler for stage 5. In Stage5_Snow, clicking the Item33 object clears it, shows
        /// snow smoke and reveals the Item34 object, which can then be taken. In Stage5_GetItem,
        /// Item35 and Item36 are handed out.
        /// </summary>
        public void OnClick_Phase5()
        {
            Debug.Log("[OnTouch]" + name);
            JSoundManager.Instance.PlayEffectSync("Drop", 1f, 0);

            DdDungeonPageObject[] pageObjects;
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage5_Snow)
            {
                if (Setting.RewardItemID == "Item33")
                {

                    // The object hides itself first. The search below matches on Item34, so this
                    // object is not picked up by it.
                    gameObject.SetActive(false);
                    Setting.Smoke_Snow.SetActive(true);

                    pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                    for (int i = 0; i < pageObjects.Length; i++)
                    {
                        if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item34")
                        {
                            pageObjects[i].gameObject.SetActive(true);
                            break;
                        }
                    }
                }
                // Because RewardItemID is Item33 for the object above, this test only matches on a
                // separate click of the revealed Item34 object.
                if (Setting.RewardItemID == "Item34")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
            }
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage5_GetItem)
            {
                if (Setting.RewardItemID == "Item35")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
                if (Setting.RewardItemID == "Item36")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);
                    UnlockItem();
                }
            }
        }
        /// <summary>
        /// Click handler for stage 6. Taking Item39 in Stage6_Poison moves the state to
        /// Stage6_HolyWater. In that state, dropping Item39 on the Item38 object opens quiz window
        /// 6. Item40 is handed out in Stage6_Stone.
        /// </summary>
        public void OnClick_Phase6()
        {
            Debug.Log("[OnTouch]" + name);
            JSoundManager.Instance.PlayEffectSync("Drop", 1f, 0);
            DdInventorySlot item = DdInventorySlot.Selected;

            if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Poison)
            {
                if (Setting.RewardItemID != "Item39")
                {
                    if (Setting.Text_TI != "")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        DdScene_MainGame.instance.Setting.TI_text.text = Setting.Text_TI;
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                    }
                }
                if (Setting.RewardItemID == "Item39")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    // The state is set before UnlockItem. Because the next block is a plain if, it
                    // runs in this same call, but this object's RewardItemID is Item39, or "" once
                    // granted, so the Item38 test fails.
                    DdScene_MainGame.instance._state = eCombinationState2.Stage6_HolyWater;
                    UnlockItem();
                }
            }
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_HolyWater)
            {
                if (item != null)
                {
                    if (Setting.RewardItemID == "Item38" && item.ItemName.text == "Item39")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        MainGame.Setting.Inventory.RemoveItem("Item39");
                        // The holy water is used up before the quiz opens; the quiz result is
                        // handled outside this class.
                        OnTouch_Quiz(6);
                    }
                }
            }
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Stone)
            {
                if (Setting.RewardItemID == "Item40")
                {
                    DdScene_MainGame.instance.Setting.TI.SetActive(false);

                    UnlockItem();
                }
            }
        }
        /// <summary>
        /// Hands out the configured reward without running any gates. It does nothing while
        /// State.Locked is true, so minigame callbacks clear Locked before calling it.
        /// </summary>
        public virtual void UnlockItem()
        {
            if (!State.Locked)
            {
                // The score rises by 100 on every unlocked call, even when no reward field is set;
                // for example, a count of 300 becomes 400 and is written to the Score label.
                DdWindow_UI.count += 100;
                DdWindow_UI.instance.Score.text = DdWindow_UI.count.ToString();
                // Same priority as in OnTouch: inventory item, then reward object, then page.
                if (!String.IsNullOrEmpty(Setting.RewardItemID))
                {
                    Inventory.AddItem(Setting.RewardItemID);
                    MainGame.OpenRewardItemPopup(Setting.RewardItemID, Setting.RewardExplanation);
                    Setting.RewardItemID = "";
                    Setting.RewardExplanation = "";
                }
                else if (!String.IsNullOrEmpty(Setting.RewardObjectID))
                {
                    MainGame.OpenRewardObject(Setting.RewardObjectID);
                    Setting.RewardObjectID = "";
                    Setting.RewardExplanation = "";
                }
                else if (Setting.OpenPageID > 0)
                {
                    MainGame.OpenDungeonPage(Setting.OpenPageID);
                }
                gameObject.SetActive(!Setting.UnlockDestroy);
            }
        }
        /// <summary>
        /// Resets Window_Quiz[number] to its question view, fills it with a question and opens it.
        /// Window_Quiz must contain an entry at index number.
        /// </summary>
        public void OnTouch_Quiz(int number)
        {
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Result.SetActive(false);
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Quiz.SetActive(true);
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Answer.SetActive(true);

            int grade = -1;
            // The grade comes from the stage instance's name: stages 1 and 2 give 3, stages 3 and
            // 4 give 4, stage 5 gives 5 and stage 6 gives 6. RandomCount receives the stage number
            // before _random is read.
            if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage1(Clone)")
            {
                grade = 3;
                ExcelDataInfoManager.Instance.RandomCount(1);
            }
            else if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage2(Clone)")
            {
                grade = 3;
                ExcelDataInfoManager.Instance.RandomCount(2);
            }
            else if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage3(Clone)")
            {
                grade = 4;
                ExcelDataInfoManager.Instance.RandomCount(3);
            }
            else if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage4(Clone)")
            {
                grade = 4;
                ExcelDataInfoManager.Instance.RandomCount(4);
            }
            else if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage5(Clone)")
            {
                grade = 5;
                ExcelDataInfoManager.Instance.RandomCount(5);
            }
            else if (Setting.StageRoot.transform.GetChild(0).name == "DungeonStage6(Clone)")
            {
                grade = 6;
                ExcelDataInfoManager.Instance.RandomCount(6);
            }

            // When no stage name matches, grade stays -1, RandomCount is not called and the
            // previous _random value is reused for the lookup.
            int rand = ExcelDataInfoManager.Instance._random;
            ExcelDataInfoManager.Instance._grade = grade;
            var quest = ExcelDataInfoManager.Instance.FindQuestTableData(grade, rand);

            // The table text holds literal backslash-n pairs, which are turned into real line
            // breaks for display.
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Title.text = quest.QuestTitle.Replace("\\n", "\n");
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Body.text = quest.QuestBody.Replace("\\n", "\n");

            // Resetting Count and hiding the quit button puts the window back into its unanswered
            // state before it is shown.
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Count = 0;
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Button_Quit.SetActive(false);

            DdScene_MainGame.instance.Setting.Window_Quiz[number].Views[0].text = "① : " + quest.View1;
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Views[1].text = "② : " + quest.View2;
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Views[2].text = "③ : " + quest.View3;
            DdScene_MainGame.instance.Setting.Window_Quiz[number].Views[3].text = "④ : " + quest.View4;

            // Resets all option labels to black.
            foreach (var view in DdScene_MainGame.instance.Setting.Window_Quiz[number].Views)
            {
                view.color = Color.black;
            }

            // Numbers 0 to 7 hide TI and open QuizRoot with the matching window; only 0 also hides
            // this object. Any other number fills the window but never shows it. For example,
            // OnClick_Phase4 passes 4, so Window_Quiz[4] opens.
            if (number == 0)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[0].gameObject.SetActive(true);
            }
            else if (number == 1)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[1].gameObject.SetActive(true);
            }
            else if (number == 2)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[2].gameObject.SetActive(true);
            }
            else if (number == 3)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[3].gameObject.SetActive(true);
            }
            else if (number == 4)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[4].gameObject.SetActive(true);
            }
            else if (number == 5)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[5].gameObject.SetActive(true);
            }
            else if (number == 6)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[6].gameObject.SetActive(true);
            }
            else if (number == 7)
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(true);
                DdScene_MainGame.instance.Setting.Window_Quiz[7].gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Plays Door_Active only while both the upper and lower door pieces have their own active
        /// flag set; the parents' state is not checked.
        /// </summary>
        public void DoorState()
        {
            if(Setting.Door_down.activeSelf && Setting.Door_up.activeSelf)
            {
                gameObject.GetComponent<Animator>().Play("Door_Active");
            }
        }
        /// <summary>
        /// Starts Minigame2 when that is the configured type. The button is disabled right after
        /// the start, so further clicks cannot relaunch the game. On success the gate is cleared
        /// and UnlockItem hands out the reward. After a failure, this method does not re-enable the
        /// button.
        /// </summary>
        public void temptemp()
        {
            DdScene_MainGame.instance.Setting.TI.SetActive(false);
            if (Setting.MinigameType != eMinigameType.None)
            {
                if(Setting.MinigameType == eMinigameType.Minigame2)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if(!succeed)
                        {
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                        UnlockItem();
                    });
                    transform.GetComponent<Button>().interactable = false;
                }
            }
        }
        /// <summary>
        /// Starts Minigame4 when that is the configured type. On success it clears the gate and
        /// unlocks the object; no reward is handed out in this method.
        /// </summary>
        public void temptemp2()
        {
            DdScene_MainGame.instance.Setting.TI.SetActive(false);
            if (Setting.MinigameType != eMinigameType.None)
            {
                if (Setting.MinigameType == eMinigameType.Minigame4)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if(!succeed)
                        {
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                    });
                }
            }
        }
        /// <summary>
        /// Starts Minigame6 when that is the configured type. OnClick_NPC calls it when Item41 is
        /// dropped on the NPC in Stage6_Fin. Success only clears the gate and unlocks the object.
        /// </summary>
        public void temptemp3()
        {
            DdScene_MainGame.instance.Setting.TI.SetActive(false);
            if (Setting.MinigameType != eMinigameType.None)
            {
                if (Setting.MinigameType == eMinigameType.Minigame6)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if (!succeed)
                        {
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                    });
                }
            }
        }
        /// <summary>
        /// Uses the lobby scene's DdScene_Lobby.instance, so the lobby objects it shows must exist.
        /// The text is emptied first, then DOTween types the fixed line over 3 seconds with rich
        /// text enabled.
        /// </summary>
        public void PotionFinal()
        {
            DdScene_MainGame.instance.Setting.TI.SetActive(false);
            if (Setting.RewardItemID == "Item18")
            {
                DdScene_Lobby.instance.Image_Man.SetActive(true);
                DdScene_Lobby.instance.Textbox.SetActive(true);
                DdScene_Lobby.instance._Text.text = "";

                DdScene_Lobby.instance._Text.DOText("포션을 획득했구나!", 3f, true, ScrambleMode.None, null);
                DdScene_Lobby.instance.Textbox.GetComponent<Animator>().Play("Textbox_Active");
                DdScene_Lobby.instance.NPC1.SetActive(true);
            }
        }
        /// <summary>
        /// For the Item13 object with Minigame2 configured, starts the minigame and unlocks the
        /// object on success. The Item19 reveal below does not wait for the result: the first
        /// Item19 object on this page is activated and its cursor animation plays in the same
        /// click.
        /// </summary>
        public void GoPage2()
        {
            var pageObjects = Setting.DungeonPage.GetComponent<DdDungeonPage>()._pageObjects;
            DdScene_MainGame.instance.Setting.TI.SetActive(false);

            if (Setting.RewardItemID == "Item13")
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                if (Setting.MinigameType == eMinigameType.Minigame2)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if(!succeed)
                        {
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                        UnlockItem();
                    });
                }
            }

            for (int i = 0; i < pageObjects.Length; i++)
            {
                if(pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item19")
                {
                    pageObjects[i].gameObject.SetActive(true);
                    pageObjects[i].GetComponent<Animator>().Play("Cursor_Active");
                    break;
                }   
            }
        }
        /// <summary>
        /// Same pattern for the Item26 or Item27 object with Minigame4. Unlike GoPage2, the loop
        /// has no break, so every Item34 object on this page is activated.
        /// </summary>
        public void GoPage3()
        {
            var pageObjects = Setting.DungeonPage.GetComponent<DdDungeonPage>()._pageObjects;
            DdScene_MainGame.instance.Setting.TI.SetActive(false);

            if (Setting.RewardItemID == "Item26" || Setting.RewardItemID == "Item27")
            {
                DdScene_MainGame.instance.Setting.TI.SetActive(false);
                if (Setting.MinigameType == eMinigameType.Minigame4)
                {
                    MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                    {
                        Debug.Log("[MiniGame]Result:" + succeed.ToString());
                        if(!succeed)
                        {
                            return;
                        }
                        Setting.MinigameType = eMinigameType.None;
                        State.Locked = false;
                        UnlockItem();
                    });
                }
            }

            for (int i = 0; i < pageObjects.Length; i++)
            {
                if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item34")
                {
                    pageObjects[i].gameObject.SetActive(true);
                    pageObjects[i].GetComponent<Animator>().Play("Cursor_Active");
                }
            }
        }
        /// <summary>
        /// Item50 and Item51 form a pair. Each click hides its own object and then checks whether
        /// the partner is already hidden. Example: Item50 is clicked first while Item51 is still
        /// active, so nothing opens; a later click on Item51 finds Item50 inactive and opens the
        /// first final popup.
        /// </summary>
        public void GoFinal()
        {
            var pageObjects = Setting.DungeonPage.GetComponent<DdDungeonPage>()._pageObjects;
            gameObject.SetActive(false);

            if (gameObject.GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item50")
            {
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item51"
                        && !pageObjects[i].gameObject.activeSelf)
                    {
                        Debug.Log("End팝업");
                        Setting.Popup_final_phase1.SetActive(true);
                        return;
                    }
                }
            }
            else if (gameObject.GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item51")
            {
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item50"
                        && !pageObjects[i].gameObject.activeSelf)
                    {
                        Debug.Log("End팝업");
                        Setting.Popup_final_phase1.SetActive(true);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Only stage 1 opens the lobby's stage select popup; any other value does nothing.
        /// </summary>
        public void OnClick_Final(int stage)
        {
            if (stage == 1)
            {
                DdScene_Lobby.instance.PopupStageSelect.SetActive(true);
            }
        }
        /// <summary>
        /// Does nothing unless OpenPageID is above 0. After opening the page and showing a fixed
        /// guide line, it prepares Page2: the Item26 and Item27 objects are hidden and the Item50
        /// and Item51 pair used by GoFinal is shown.
        /// </summary>
        public void GoStage3()
        {
            if (Setting.OpenPageID > 0)
            {
                MainGame.OpenDungeonPage(Setting.OpenPageID);
                
                DdScene_MainGame.instance.Setting.TI_text.text = "획득한 아이템으로 무엇을 할 수 있을까요?";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
                Setting.Hint.GetComponent<Animator>().Play("Hint_Active");

                var pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int i = 0; i < pageObjects.Length; i++)
                {
                    if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item26" ||
                        pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item27")
                    {   
                        pageObjects[i].gameObject.SetActive(false);
                    }
                    else if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item50" ||
                        pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item51")
                    {
                        pageObjects[i].gameObject.SetActive(true);
                    }
                }
            }
        }
        /// <summary>
        /// Click and drop handler for the NPC, dispatched on the shared state. Most branches hide
        /// every NPC_texts entry before showing one line, so only one speech object is visible at a
        /// time. The transitions made here are: Stage1_1 to GoLamp, Stage3_Quiz to Bottle, Stage4
        /// to Stage4_Game, Stage5 to Snow, Snow with Item34 to GetItem, Stage6 to Poison, and Sword
        /// with Item38 to Stone.
        /// </summary>
        public void OnClick_NPC()
        {
            DdInventorySlot item = DdInventorySlot.Selected;
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_CheckFail)
            {
                // Switching the first child off and on resets it before NPC_Active plays, so
                // repeated clicks replay the line.
                Transform tmpTransform = transform.GetChild(0);
                tmpTransform.gameObject.SetActive(false);
                tmpTransform.gameObject.SetActive(true);

                tmpTransform.GetComponent<Animator>().Play("NPC_Active");
                DdScene_MainGame.instance.Setting.TI_text.text = "제작북이 있어야 포션을 만들 수 있어!";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_Book)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[1].SetActive(true);
                Setting.NPC_texts[1].GetComponent<Animator>().Play("NPC_Active2");
                gameObject.GetComponent<Button>().interactable = false;
                MainGame.Setting.Inventory.RemoveItem("Item02");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1)
            {
                // The button is disabled first, so the move to Stage1_1_GoLamp happens only once.
                GetComponent<Button>().interactable = false;
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[4].SetActive(true);
                Setting.NPC_texts[4].GetComponent<Animator>().Play("NPC_Active");
                DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_GoLamp;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Back)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }

                // Removes Item13 without checking the selected slot, unlike the Stage1_1_Back drop
                // branch in OnClick_Phase1_1.
                MainGame.Setting.Inventory.RemoveItem("Item13");
                Setting.NPC_texts[6].SetActive(true);
                Setting.NPC_texts[6].GetComponent<Animator>().Play("NPC_Active3");
            }

            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage1_1_Food)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }

                Setting.NPC_texts[8].SetActive(true);
                Setting.NPC_texts[8].GetComponent<Animator>().Play("NPC_Active5");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage2_Fin)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[9].SetActive(true);
                Setting.NPC_texts[9].GetComponent<Animator>().Play("NPC_Active6");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[1].SetActive(true);
                Setting.NPC_texts[1].GetComponent<Animator>().Play("NPC_Active7");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Quiz)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[3].SetActive(true);
                Setting.NPC_texts[3].GetComponent<Animator>().Play("NPC_Active");

                DdScene_MainGame.instance._state = eCombinationState2.Stage3_Bottle;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Bottle)
            {
                // An Item19 drop is used up first. The minigame below can then start in the same
                // click.
                if (item != null)
                {
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item19")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        MainGame.Setting.Inventory.RemoveItem("Item19");
                    }
                }

                if (Setting.MinigameType != eMinigameType.None)
                {
                    if (Setting.MinigameType == eMinigameType.Minigame5)
                    {
                        MainGame.StartMinigame(Setting.MinigameType, (succeed) =>
                        {
                            Debug.Log("[MiniGame]Result:" + succeed.ToString());
                            if(!succeed)
                            {
                                return;
                            }
                            Setting.MinigameType = eMinigameType.None;
                            State.Locked = true;
                            UnlockItem();


                        });
                        // Runs as soon as Minigame5 starts, not in its callback. Every object on
                        // this page that has a Button becomes non-interactive, and objects without
                        // one are skipped by the implicit null check.
                        var pageObjects = Setting.DungeonPage.GetComponent<DdDungeonPage>()._pageObjects;
                        for (int i = 0; i < pageObjects.Length; i++)
                        {
                            if (pageObjects[i].GetComponent<Button>())
                                pageObjects[i].GetComponent<Button>().interactable = false;
                        }
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_Dae)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }

                DdScene_MainGame.instance.Setting.TI_text.text = "방패를 꺼낼 수 있는 지렛대가 필요해요";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage3_final)
            {
                if (item != null)
                {
                    // Dropping Item22 on the NPC uses it up and opens quiz window 3.
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item22")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        MainGame.Setting.Inventory.RemoveItem("Item22");
                        OnTouch_Quiz(3);

                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[1].SetActive(true);
                Setting.NPC_texts[1].GetComponent<Animator>().Play("NPC_Active9");
                // Moving to Stage4_Game makes later NPC clicks fall outside this chain until the
                // state changes elsewhere.
                DdScene_MainGame.instance._state = eCombinationState2.Stage4_Game;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage4_Map)
            {
                if (item != null)
                {
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item27")
                    {
                        // Each delivery switches off its marker. Example: dropping Item27 hides
                        // BowCheck while ArrowCheck stays on, so nothing more happens; a later
                        // Item30 drop hides ArrowCheck too, and the check below then plays the
                        // follow-up line.
                        gameObject.GetComponent<DdDungeonPageObject>().Setting.BowCheck.SetActive(false);

                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        MainGame.Setting.Inventory.RemoveItem("Item27");
                    }
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item30")
                    {
                        gameObject.GetComponent<DdDungeonPageObject>().Setting.ArrowCheck.SetActive(false);

                        DdScene_MainGame.instance.Setting.TI.SetActive(false);
                        MainGame.Setting.Inventory.RemoveItem("Item30");
                    }
                }
                if (!gameObject.GetComponent<DdDungeonPageObject>().Setting.BowCheck.activeSelf &&
                    !gameObject.GetComponent<DdDungeonPageObject>().Setting.ArrowCheck.activeSelf)
                {
                    var pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                    for (int i = 0; i < pageObjects.Length; i++)
                    {
                        if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                        {
                            pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[3].SetActive(true);
                            pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[3].GetComponent<Animator>().Play("NPC_Active10");
                        }
                    }
                }

            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage5)
            {
                foreach (var npcText in Setting.NPC_texts)
                {
                    npcText.SetActive(false);
                }
                Setting.NPC_texts[1].SetActive(true);
                Setting.NPC_texts[1].GetComponent<Animator>().Play("NPC_Active");
                DdScene_MainGame.instance._state = eCombinationState2.Stage5_Snow;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage5_Snow)
            {
                if (item != null)
                {
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item34")
                    {
                        var pageObjects = Setting.StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                        for ( int i = 0; i < pageObjects.Length; i++ )
                        {
                            if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                            {
                                pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[2].SetActive(true);
                                pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[2].GetComponent<Animator>().Play("NPC_Active");
                                MainGame.Setting.Inventory.RemoveItem("Item34");
                                DdScene_MainGame.instance._state = eCombinationState2.Stage5_GetItem;
                                return;
                            }
                        }
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage6)
            {
                // Shows a fixed guide line and moves to Stage6_Poison, where OnClick_Phase6 hands
                // out Item39.
                DdScene_MainGame.instance.Setting.TI.SetActive(false);

                DdScene_MainGame.instance.Setting.TI_text.text = "몬스터를 공격할 무기가 필요해요";
                DdScene_MainGame.instance.Setting.TI.SetActive(true);
                DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");

                DdScene_MainGame.instance._state = eCombinationState2.Stage6_Poison;
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Sword)
            {
                if (item != null)
                {
                    // Dropping Item38 on the NPC only shows a fixed message and moves the state to
                    // Stage6_Stone; the item is not removed.
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item38")
                    {
                        DdScene_MainGame.instance.Setting.TI.SetActive(false);

                        DdScene_MainGame.instance.Setting.TI_text.text = "몬스터가 너무 강력해 처치할 수 없어요.";
                        DdScene_MainGame.instance.Setting.TI.SetActive(true);
                        DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");

                        DdScene_MainGame.instance._state = eCombinationState2.Stage6_Stone;
                    }
                }
            }
            else if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Fin)
            {
                if (item != null)
                {
                    if (Setting.RewardItemID == "NPC" && item.ItemName.text == "Item41")
                    {
                        temptemp3();
                    }
                }
            }
        }
        /// <summary>
        /// Hides this object and opens quiz window 0, which also shows QuizRoot and hides TI.
        /// </summary>
        public void NPC_Quiz()
        {
            gameObject.SetActive(false);
            OnTouch_Quiz(0);
        }
        /// <summary>
        /// Shows the same speech line as the Stage2_Fin branch of OnClick_NPC, but without checking
        /// the state.
        /// </summary>
        public void Game1Fin()
        {
            foreach (var npcText in Setting.NPC_texts)
            {
                npcText.SetActive(false);
            }
            Setting.NPC_texts[9].SetActive(true);
            Setting.NPC_texts[9].GetComponent<Animator>().Play("NPC_Active6");
        }
    }
}
