/*
 * Drives the lobby: the stage-select popup, each stage's intro dialogue and NPC setup, and the
 * return from a stage. OnClick_GameStart opens the popup. OnClick_StageSelect stores the chosen
 * stage in DdNetDataCenter.Stage, switches to DdScene_MainGame, writes that scene's state through
 * its static instance, then prepares the dialogue box and NPC. OnClick_Clear and OnClick_Home run
 * the same reset of NPCs, final-phase objects, inventory and hint particles before showing the
 * popup again. Only OnClick_Clear marks the stage cleared and reports it.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Zensator.Dino;

namespace Zensator.DinoDungeonExplorer {
    public class DdScene_Lobby : JScene {
        /// <summary>
        /// Assigned in Awake, so it refers to the most recently awoken lobby.
        /// </summary>
        public static DdScene_Lobby instance;

        public GameObject PopupStageSelect;
        public GameObject MainGame;
        public GameObject final_Phase1;
        public GameObject final_Phase2;
        public GameObject final_Phase3;
        public GameObject final_Phase4;
        public GameObject final_Phase5;
        public GameObject final_Phase6;

        public GameObject Inventory;

        /// <summary>
        /// Indexed by stage - 1 in OnClick_Clear, so element 0 belongs to stage 1; Image_Clear is
        /// indexed the same way.
        /// </summary>
        public GameObject[] Button_Stage;
        public GameObject[] Image_Clear;
        public GameObject[] Lock;

        public GameObject Image_Man;
        public GameObject Textbox;
        public Text _Text;
        public GameObject NPC1;

        /// <summary>
        /// Read in pairs by BackgroundChange: entries 2n and 2n+1 serve choice n, so six sprites
        /// cover choices 0 to 2.
        /// </summary>
        public Sprite[] Backgrounds;
        /// <summary>
        /// Two target images; index 0 receives the even sprite of a pair and index 1 the odd one.
        /// </summary>
        public Image[] OBJ_Backgrounds;

        public GameObject[] NPC;

        public GameObject StageRoot;

        public GameObject Button_Hint;
        public GameObject Popup_help;

        /// <summary>
        /// Copy of the text set on _Text in the editor, taken before any stage overwrites it, so
        /// stage 1 can type it again on later visits.
        /// </summary>
        private string _authoredText;

        // 브라우저 창( 유니팩 플러그인 ) 으로 분리되는 기능들
        #region browser_window_function


        [DllImport("__Internal")]
        private static extern string getUUid();


        [DllImport("__Internal")]
        private static extern void closeWindow();

        [DllImport("__Internal")]
        private static extern void newLink();

        #endregion


        public void Awake() {
            instance = this;
            // Must run before OnClick_StageSelect first clears _Text; a later copy would hold
            // whatever a previous stage had typed.
            _authoredText = _Text.text;

            // 진입후 BGM ======================================
            JSoundManager.Instance.PlayBGM( "Casual Game Music 16 - Halloween", true );
            // =================================================
        }

        public override void OnEnable() {
            base.OnEnable();

            // The popup starts hidden each time the lobby is enabled; OnClick_GameStart,
            // OnClick_Clear and OnClick_Home show it.
            PopupStageSelect.gameObject.SetActive( false );
        }

        public void OnClick_GameStart() {
            // Activating an inactive lobby runs OnEnable, which hides the popup, so this must
            // happen before the popup is shown.
            if( !gameObject.activeSelf ) {
                gameObject.SetActive( true );
            }

            // A login is requested only when NetworkManager reports no login yet.
            if( !NetworkManager.isLogin ) {
                NetworkManager.Login();
            }

            JLogger.Write( "[Button]GameState" );

            PopupStageSelect.SetActive( true );
            Popup_help.SetActive( true );

            JSoundManager.Instance.PlayEffectSync( "ButtonClick1" );
        }

        public void OnClick_StageSelect(int stage) {
            JLogger.Write( "[Button]StageSelect:" + stage );

            JSoundManager.Instance.PlayEffectSync( "ButtonClick1" );

            // DdScene_MainGame.OnEnable builds its stage from DdNetDataCenter.Stage, so the value
            // has to be stored before that scene is enabled.
            DdNetDataCenter.Stage = stage;
            // The state writes below go through DdScene_MainGame.instance, which that scene sets
            // in its Awake, so they rely on that scene having awoken once ChangeScene returns.
            JSceneManager.Instance.ChangeScene<DdScene_MainGame>().WrapErrors();
            // Stage 1 alone shows Image_Man and NPC1 and needs no GoStage call. For stages 2 to 6
            // the state written after each GoStage call repeats the value GoStage already set. A
            // stage outside 1 to 6 changes scene but sets no state, leaving _state at its previous
            // value.
            if( stage == 1 ) {
                DdScene_MainGame.instance._state = eCombinationState2.Stage1;
                Image_Man.SetActive( true );
                Textbox.SetActive( true );

                // Stage 1 types the text authored on _Text, kept at Awake because the other
                // stages type over it. It is cleared, then typed back over 3 seconds.
                _Text.text = "";

                _Text.DOText( _authoredText, 3.0f );
                Textbox.GetComponent<Animator>().Play( "Textbox_Active" );
                NPC1.SetActive( true );
            }

            else if( stage == 2 ) {
                GoStage2();
                DdScene_MainGame.instance._state = eCombinationState2.Stage1_1;
            }

            else if( stage == 3 ) {
                GoStage3();
                DdScene_MainGame.instance._state = eCombinationState2.Stage3;
                Textbox.SetActive( true );

                // Same pattern as stage 1: emptied so DOText types the fixed line from nothing
                // over 3 seconds, while the Textbox animator plays its opening state.
                _Text.text = "";

                _Text.DOText( "몬스터의 공격을 막아내는 방패가 필요해!", 3.0f );
                Textbox.GetComponent<Animator>().Play( "Textbox_Active" );
            }

            else if( stage == 4 ) {
                GoStage4();
                DdScene_MainGame.instance._state = eCombinationState2.Stage4;
                Textbox.SetActive( true );

                _Text.text = "";

                _Text.DOText( "던전까지 가는 지도가 필요해!", 3.0f );
                Textbox.GetComponent<Animator>().Play( "Textbox_Active" );
            }

            else if( stage == 5 ) {
                GoStage5();
                DdScene_MainGame.instance._state = eCombinationState2.Stage5;
                Textbox.SetActive( true );

                _Text.text = "";

                _Text.DOText( "방한 용품이 필요해!", 3.0f );
                Textbox.GetComponent<Animator>().Play( "Textbox_Active" );
            }

            else if( stage == 6 ) {
                GoStage6();
                DdScene_MainGame.instance._state = eCombinationState2.Stage6;
                Textbox.SetActive( true );

                _Text.text = "";

                _Text.DOText( "몬스터를 처치하자!!", 3.0f );
                Textbox.GetComponent<Animator>().Play( "Textbox_Active" );
            }
        }

        public void OnClick_ExitGame() {
            JLogger.ColorWrite( eLogColor.YELLOW, "Game Exit Click" );

            // The server is notified through NetworkManager before quitting; Application.Quit
            // itself is ignored in the Unity editor.
            NetworkManager.QuitGame( true );
            Application.Quit();
        }

        /// <summary>
        /// stage is 1-based. Zero, or a value above the array lengths, throws
        /// IndexOutOfRangeException at the Image_Clear lookup, after the reset steps above it have
        /// already run.
        /// </summary>
        public void OnClick_Clear(int stage) {
            foreach( var npc in NPC ) {
                npc.SetActive( false );
            }

            final_Phase1.SetActive( false );
            final_Phase2.SetActive( false );
            final_Phase3.SetActive( false );
            final_Phase4.SetActive( false );
            final_Phase5.SetActive( false );
            final_Phase6.SetActive( false );

            // Items are cleared on both clear and home, so the next stage starts with an empty
            // inventory.
            Inventory.GetComponent<DdInventory>().ClearItem();
            // Enabling the lobby here runs OnEnable and hides the popup; the popup is reactivated
            // afterwards so it ends up visible.
            gameObject.SetActive( true );

            PopupStageSelect.SetActive( true );
            MainGame.SetActive( false );

            Image_Clear[stage - 1].SetActive( true );
            Button_Stage[stage - 1].GetComponent<Button>().interactable = false;
            Button_Hint.GetComponent<DdWindow_Hint>().Particle_book.SetActive( false );
            Button_Hint.GetComponent<DdWindow_Hint>().Particle_Hiddenbook.SetActive( false );
            // Guest logins skip the server report. The stage sent is DdNetDataCenter.Stage, the
            // value stored at selection, not the stage argument.
            if( !NetworkManager.isGuestLogin )
                NetworkManager.StageClear(0, DdNetDataCenter.Stage, 0);
        }

        /// <summary>
        /// Same reset as OnClick_Clear, but no stage is marked cleared and the server is not
        /// contacted.
        /// </summary>
        public void OnClick_Home() {
            foreach( var npc in NPC ) {
                npc.SetActive( false );
            }

            final_Phase1.SetActive( false );
            final_Phase2.SetActive( false );
            final_Phase3.SetActive( false );
            final_Phase4.SetActive( false );
            final_Phase5.SetActive( false );
            final_Phase6.SetActive( false );
            Inventory.GetComponent<DdInventory>().ClearItem();
            gameObject.SetActive( true );
            PopupStageSelect.SetActive( true );
            MainGame.SetActive( false );

            Button_Hint.GetComponent<DdWindow_Hint>().Particle_book.SetActive( false );
            Button_Hint.GetComponent<DdWindow_Hint>().Particle_Hiddenbook.SetActive( false );

        }

        /// <summary>
        /// GoStage2 to GoStage6 share one pattern. Each takes the first child of StageRoot and its
        /// child named Page1, then scans that page's objects for the first with RewardItemID "NPC".
        /// It hides all of that object's dialogue texts, activates it and shows only the NPC
        /// variant for the stage. Stage N shows NPC[N - 1] and hides the lower indices; for example
        /// stage 4 hides NPC[0] to NPC[2] and shows NPC[3]. The break limits the change to the
        /// first match; with no match nothing changes. A missing Page1 makes Find return null.
        /// </summary>
        public void GoStage2() {
            DdScene_MainGame.instance._state = eCombinationState2.Stage1_1;
            var NPC_Stage_2 = StageRoot.transform.GetChild( 0 ).Find( "Page1" ).GetComponent<DdDungeonPage>()._pageObjects;

            for( int i = 0; i < NPC_Stage_2.Length; i++ ) {
                if( NPC_Stage_2[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC" ) {
                    foreach( var text in NPC_Stage_2[i].Setting.NPC_texts ) {
                        text.SetActive( false );
                    }

                    NPC_Stage_2[i].gameObject.SetActive( true );
                    // Stage 2 reveals dialogue text 3, while stages 3 to 5 reveal text 0.
                    NPC_Stage_2[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[3].SetActive( true );

                    NPC_Stage_2[i].Setting.NPC[0].SetActive( false );
                    NPC_Stage_2[i].Setting.NPC[1].SetActive( true );

                    break;
                }
            }
        }

        public void GoStage3() {
            DdScene_MainGame.instance._state = eCombinationState2.Stage3;
            var NPC_Stage_3 = StageRoot.transform.GetChild( 0 ).Find( "Page1" ).GetComponent<DdDungeonPage>()._pageObjects;

            for( int i = 0; i < NPC_Stage_3.Length; i++ ) {
                if( NPC_Stage_3[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC" ) {
                    foreach( var text in NPC_Stage_3[i].Setting.NPC_texts ) {
                        text.SetActive( false );
                    }

                    NPC_Stage_3[i].gameObject.SetActive( true );
                    NPC_Stage_3[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[0].SetActive( true );

                    NPC_Stage_3[i].Setting.NPC[0].SetActive( false );
                    NPC_Stage_3[i].Setting.NPC[1].SetActive( false );
                    NPC_Stage_3[i].Setting.NPC[2].SetActive( true );

                    break;
                }
            }
        }

        public void GoStage4() {
            DdScene_MainGame.instance._state = eCombinationState2.Stage4;
            var NPC_Stage_4 = StageRoot.transform.GetChild( 0 ).Find( "Page1" ).GetComponent<DdDungeonPage>()._pageObjects;

            for( int i = 0; i < NPC_Stage_4.Length; i++ ) {
                if( NPC_Stage_4[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC" ) {
                    foreach( var text in NPC_Stage_4[i].Setting.NPC_texts ) {
                        text.SetActive( false );
                    }

                    NPC_Stage_4[i].gameObject.SetActive( true );
                    NPC_Stage_4[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[0].SetActive( true );

                    NPC_Stage_4[i].Setting.NPC[0].SetActive( false );
                    NPC_Stage_4[i].Setting.NPC[1].SetActive( false );
                    NPC_Stage_4[i].Setting.NPC[2].SetActive( false );
                    NPC_Stage_4[i].Setting.NPC[3].SetActive( true );

                    break;
                }
            }
        }

        public void GoStage5() {
            DdScene_MainGame.instance._state = eCombinationState2.Stage5;
            var NPC_Stage_5 = StageRoot.transform.GetChild( 0 ).Find( "Page1" ).GetComponent<DdDungeonPage>()._pageObjects;

            for( int i = 0; i < NPC_Stage_5.Length; i++ ) {
                if( NPC_Stage_5[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC" ) {
                    foreach( var text in NPC_Stage_5[i].Setting.NPC_texts ) {
                        text.SetActive( false );
                    }

                    NPC_Stage_5[i].gameObject.SetActive( true );
                    NPC_Stage_5[i].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[0].SetActive( true );

                    NPC_Stage_5[i].Setting.NPC[0].SetActive( false );
                    NPC_Stage_5[i].Setting.NPC[1].SetActive( false );
                    NPC_Stage_5[i].Setting.NPC[2].SetActive( false );
                    NPC_Stage_5[i].Setting.NPC[3].SetActive( false );
                    NPC_Stage_5[i].Setting.NPC[4].SetActive( true );

                    break;
                }
            }
        }

        public void GoStage6() {
            DdScene_MainGame.instance._state = eCombinationState2.Stage6;
            var NPC_Stage_6 = StageRoot.transform.GetChild( 0 ).Find( "Page1" ).GetComponent<DdDungeonPage>()._pageObjects;
            for( int i = 0; i < NPC_Stage_6.Length; i++ ) {
                if( NPC_Stage_6[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC" ) {
                    foreach( var text in NPC_Stage_6[i].Setting.NPC_texts ) {
                        text.SetActive( false );
                    }


                    // Unlike stages 2 to 5, no dialogue text is re-shown here, so all of this
                    // NPC's texts stay hidden.
                    NPC_Stage_6[i].gameObject.SetActive( true );
                    NPC_Stage_6[i].Setting.NPC[0].SetActive( false );
                    NPC_Stage_6[i].Setting.NPC[1].SetActive( false );
                    NPC_Stage_6[i].Setting.NPC[2].SetActive( false );
                    NPC_Stage_6[i].Setting.NPC[3].SetActive( false );
                    NPC_Stage_6[i].Setting.NPC[4].SetActive( false );
                    NPC_Stage_6[i].Setting.NPC[5].SetActive( true );

                    break;
                }
            }
        }


        /// <summary>
        /// Choice n puts Backgrounds[2n] and Backgrounds[2n+1] on the two images; for example, 2
        /// gives sprites 4 and 5. Any other value leaves the images unchanged.
        /// </summary>
        public void BackgroundChange(int number) {
            if( number == 0 ) {
                OBJ_Backgrounds[0].sprite = Backgrounds[0];
                OBJ_Backgrounds[1].sprite = Backgrounds[1];

            }

            else if( number == 1 ) {
                OBJ_Backgrounds[0].sprite = Backgrounds[2];
                OBJ_Backgrounds[1].sprite = Backgrounds[3];
            }

            else if( number == 2 ) {
                OBJ_Backgrounds[0].sprite = Backgrounds[4];
                OBJ_Backgrounds[1].sprite = Backgrounds[5];
            }
        }
    }
}
