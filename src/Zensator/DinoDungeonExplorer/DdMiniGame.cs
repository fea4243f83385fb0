/*
 * Runs one mini-game window inside a dungeon stage and reports its outcome. A caller passes a
 * result callback to StartMinigame, which stores it in a static field and makes this instance the
 * static Current. The close handler wired to the window's button then invokes that callback with
 * GameSucceed. For Minigame5, OnEnable starts a timer that Update uses to reveal the close button
 * after ten seconds. Each close handler hides the window, fires the callback and asks the main
 * game to close the mini-game. It then changes page objects, buttons or the main game's stage
 * state in a way specific to its phase.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Zensator.DinoDungeonExplorer
{
    public class DdMiniGame : MonoBehaviour
    {
        /// <summary>
        /// Set by StartMinigame, so it refers to the most recently started mini-game, not
        /// necessarily the one currently enabled.
        /// </summary>
        public static DdMiniGame Current;

        public eMinigameType MinigameType;

        public GameObject Window_MiniGame;

        public GameObject Smoke_Game5;
        public GameObject StageRoot;
        public GameObject DungeonPage;
        public GameObject Button_Game5Close;
        /// <summary>
        /// While isGame5 is true, setTime accumulates elapsed seconds. Only the Phase3 and 1_3
        /// close handlers reset both fields.
        /// </summary>
        public bool isGame5 = false;
        float setTime = 0;

        [HideInInspector] public bool GameSucceed;

        /// <summary>
        /// Static, so it is shared by every mini-game: starting any mini-game replaces the previous
        /// callback. The close handlers invoke it but never clear it.
        /// </summary>
        private static Action<bool> _onEventResult;

        void Awake()
        {

            if (DungeonPage == null)
            {
                // Falls back to the parent object, so this component is expected to sit under a
                // parent in the hierarchy.
                DungeonPage = this.gameObject.transform.parent.gameObject;
            }
        }


        // Update is called once per frame
        void Update()
        {
            if (isGame5 == true)
            {
                setTime = setTime + Time.deltaTime;
                // At 60 frames per second each frame adds about 0.0167, so the button appears
                // after roughly 600 frames. It is then set active again on every later frame.
                if(setTime > 10)
                {
                    Button_Game5Close.SetActive(true);
                }
            }
        }
        void OnEnable()
        {
            // Only Minigame5 sets the flag here, and nothing here clears it; it stays true until a
            // close handler resets it.
            if (MinigameType == eMinigameType.Minigame5)
            {
                Debug.Log("게임5 켜졌다");
                isGame5 = true;
                return;
            }
            Debug.Log("게임5 아니다");
        }

        public void StartMinigame(Action<bool> fun_res)
        {
            _onEventResult = fun_res;

            Current = this;

            GameSucceed = false;


            
                                                        

            if (Window_MiniGame != null)
            {
                Window_MiniGame.SetActive(true);
            }

            // Starts level 0 on the first GameManager found on this object or its children, so
            // Minigame4 needs one present there.
            if (MinigameType == eMinigameType.Minigame4)
            {
                this.gameObject.GetComponentInChildren<GameManager>().StartLevel(0);
            }
        }

        public void OnDestroy()
        {

        }


        public void OnClick_Close()
        {

            if (Window_MiniGame != null)
            { Window_MiniGame.SetActive(false); }

            _onEventResult?.Invoke(GameSucceed);

            DdRoot.Instance.MainGame.CloseMinigame();

            // Once the main game has reached Stage6_Fin, closing also shows the lobby's
            // final-phase object and hides every lobby NPC.
            if (DdScene_MainGame.instance._state == eCombinationState2.Stage6_Fin)
            {

                DdScene_Lobby.instance.final_Phase6.SetActive(true);
                foreach (var item in DdScene_Lobby.instance.NPC)
                {

                    item.SetActive(false);
                }

            }
        }

        public void OnClick_Phase3_Close()
        {
            if (Window_MiniGame != null)
            { Window_MiniGame.SetActive(false); }

            _onEventResult?.Invoke(GameSucceed);

            // Expects the first child of StageRoot to contain an object named Page1 carrying a
            // DdDungeonPage.
            DdDungeonPage page = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>();
            DdDungeonPageObject[] pageObjects = page._pageObjects;
            for (int i = 0; i < pageObjects.Length; i++)
            {
                if (pageObjects[i].GetComponent<Button>())
                {
                    pageObjects[i].GetComponent<Button>().interactable = true;
                }
            }


            for (int i = 0; i < pageObjects.Length; i++)
            {
                if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                {
                    // Uses element 4 of NPC_texts, so each NPC object's list needs at least five
                    // entries.
                    pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[4].SetActive(true);
                }
            }



            DdRoot.Instance.MainGame.CloseMinigame();

            isGame5 = false;
            setTime = 0;
            // Runs after CloseMinigame, so the main game's state moves to Stage3_Dae only once the
            // mini-game is closed.
            DdScene_MainGame.instance._state = eCombinationState2.Stage3_Dae;
        }

        public void Onclick_1_3_Close()
        {
            if (Window_MiniGame != null)
            { Window_MiniGame.SetActive(false); }

            _onEventResult?.Invoke(GameSucceed);

            Smoke_Game5.SetActive(true);
            DdDungeonPage page = StageRoot.transform.GetChild(0).Find("Page3").GetComponent<DdDungeonPage>();


            DdDungeonPageObject[] pageObjects = page._pageObjects;

            for (int i = 0; i < pageObjects.Length; i++)
            {
                // Reveals only the first page object whose ObjectID is Minigame5_Reward; the break
                // stops the search there.
                if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.ObjectID == "Minigame5_Reward")
                {
                    pageObjects[i].gameObject.SetActive(true);
                    break;
                }

            }

            for (int i = 0; i < pageObjects.Length; i++)
            {
                if (pageObjects[i].GetComponent<Button>())
                {
                    pageObjects[i].GetComponent<Button>().interactable = true;
                }
                // In the same pass, buttons are re-enabled and any object rewarding Item36 is
                // hidden.
                if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item36")
                {
                    pageObjects[i].gameObject.SetActive(false);
                }

            }




            DdRoot.Instance.MainGame.CloseMinigame();
            isGame5 = false;
            setTime = 0;
        }

        public void OnClick_Phase4_Close()
        {
            // Set before the callback and CloseMinigame run, so both already see Stage4_Axe.
            DdScene_MainGame.instance._state = eCombinationState2.Stage4_Axe;
            if (Window_MiniGame != null)
            { Window_MiniGame.SetActive(false); }

            _onEventResult?.Invoke(GameSucceed);

            DdRoot.Instance.MainGame.CloseMinigame();

            DdDungeonPage page = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>();


            DdDungeonPageObject[] pageObjects = page._pageObjects;
            for (int i = 0; i < pageObjects.Length; i++)
            {
                // Activates and unlocks only the first object that rewards Item24.
                if (pageObjects[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item24")
                {
                    pageObjects[i].gameObject.SetActive(true);
                    pageObjects[i].GetComponent<DdDungeonPageObject>().UnlockItem();
                    break;
                }
            }


            DdScene_MainGame.instance.Setting.TI.SetActive(false);
            DdScene_MainGame.instance.Setting.TI_text.text = "획득한 도끼로 상자를 깨볼까요?";
            DdScene_MainGame.instance.Setting.TI.SetActive(true);
            DdScene_MainGame.instance.Setting.TI.GetComponent<Animator>().Play("TI_Active");

        }
    }
}
