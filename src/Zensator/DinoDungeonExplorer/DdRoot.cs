/*
 * Boots the game from a single scene object that holds manager references, start settings and
 * prefab roots, and exposes itself through the static Instance. Awake sets the GUI prefab path,
 * seeds DdNetDataCenter's virtual data, loads table data from a JSON asset, and collects and hides
 * the stage, quiz and mini-game prefabs. Start then registers the message box and switches to the
 * configured start scene. The Find methods search the collected prefab arrays, so they work only
 * after Awake has filled them.
 */
using System.Linq;
using UnityEngine;

namespace Zensator.DinoDungeonExplorer
{
    public class DdRoot : MonoBehaviour
    {
        [System.Serializable]
        public class NManager
        {
            public JSceneManager SceneManager;
            public JSoundManager SoundManager;

            public DdDataInfoManager DataInfoManager;

            public DdScene_Lobby Scene_Lobby;
            public DdScene_MainGame Scene_MainGame;

            public JWindow_MessageBox Window_MessageBox;
        }

        [System.Serializable]
        public class NGameSetting
        {
            public TextAsset DataInfoJson;
            public bool Sound = true;
            /// <summary>
            /// Copied into DdNetDataCenter.Stage just before the start scene is opened.
            /// </summary>
            public int StartStage = 1;
            public float GameSpeed = 1f;
            public string StartScene = "DdScene_MainGame";
        }

        [System.Serializable]
        public class NResourceSetting
        {
            public GameObject DungeonStagePrefabRoot;
            public GameObject QuizPrefabRoot;
            /// <summary>
            /// Not set in the Inspector: initAllPrefabs fills these from the children of their root
            /// objects. MinigamePrefabs, by contrast, is assigned directly.
            /// </summary>
            [System.NonSerialized] public DdDungeonStage[] DungeonStagePrefabs;
            [System.NonSerialized] public DdWindow_Quiz[] QuizPrefabs;
            public DdMiniGame[] MinigamePrefabs;
        }

        public NManager Manager = new NManager();

        public NGameSetting GameSetting = new NGameSetting();

        public NResourceSetting ResourceSetting = new NResourceSetting();

        public static DdRoot Instance;

        public DdScene_Lobby Lobby => Manager.Scene_Lobby;
        public DdScene_MainGame MainGame => Manager.Scene_MainGame;


        public void Awake()
        {
            // Assigned before the loading steps below, so anything they trigger can already reach
            // DdRoot.Instance.
            Instance = this;

            JWindow_base.GuiPath = "Assets/Data/06. DinoDungeonExplorer/02. Gui/Prefabs/";

            DdNetDataCenter.InitVirtualDatas();

            LoadExcelDataAll();
            initAllPrefabs();
        }

        public void Start()
        {
            JSingleton<JWindowManager>.Instance.SetMessageBox(Manager.Window_MessageBox);

            changeStartScene();
        }

        private void changeStartScene()
        {
            JSoundManager.Instance.PlayBGM(DdConstValue.Sound_MainBgm, true);
            // The main game builds the stage that DdNetDataCenter.Stage names when it opens.
            DdNetDataCenter.Stage = GameSetting.StartStage;
            Manager.SceneManager.ChangeScene(GameSetting.StartScene).WrapErrors();
        }

        public void initAllPrefabs()
        {
            // Passing true includes inactive children, so prefabs that are already hidden are
            // still collected.
            ResourceSetting.DungeonStagePrefabs = ResourceSetting.DungeonStagePrefabRoot.GetComponentsInChildren<DdDungeonStage>(true);
            ResourceSetting.QuizPrefabs = ResourceSetting.QuizPrefabRoot.GetComponentsInChildren<DdWindow_Quiz>(true);

            // Every collected prefab is deactivated so none shows in the scene on its own.
            ResourceSetting.DungeonStagePrefabs.ToList().ForEach(p => { p.gameObject.SetActive(false); });
            ResourceSetting.QuizPrefabs.ToList().ForEach(p => { p.gameObject.SetActive(false); });
            ResourceSetting.MinigamePrefabs.ToList().ForEach(p => { p.gameObject.SetActive(false); });
        }

        /// <summary>
        /// FirstOrDefault returns null when no prefab has that index; if several match, the first
        /// in hierarchy order is used.
        /// </summary>
        public DdDungeonStage FindDungeonStagePrefab(int stage)
            => ResourceSetting.DungeonStagePrefabs.FirstOrDefault(p => p.StageIndex == stage);

        public DdWindow_Quiz FindQuizPrefab(eQuizType quizType)
            => ResourceSetting.QuizPrefabs.FirstOrDefault(p => p.QuizType == quizType);

        /// <summary>
        /// Searches the Inspector-assigned array, returning null when no mini-game of that type is
        /// listed.
        /// </summary>
        public DdMiniGame FindMiniGamePrefab(eMinigameType minigameType)
            => ResourceSetting.MinigamePrefabs.FirstOrDefault(p => p.MinigameType == minigameType);


        public void LoadExcelDataAll()
        {
            JLogger.ColorWrite(eLogColor.RED, "Excel 데이터 로드");

            ExcelDataInfoManager.LoadAll(GameSetting.DataInfoJson);
        }
    }
}
