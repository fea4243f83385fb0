/*
 * Runs one dungeon stage at a time, with at most one quiz window and one minigame alongside it.
 * Each is built from a prefab looked up through DdRoot, and the previous instance is destroyed
 * first, so each _current field holds the only live copy. Enabling the scene builds the stage in
 * DdNetDataCenter.Stage and opens page 1; disabling destroys it. The message box methods forward
 * to JWindowManager.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Zensator.DinoDungeonExplorer {
	public class DdScene_MainGame : JScene {
		[Serializable]
		public class NSetting {
			public Transform		StageRoot;

			public DdInventory		Inventory;
			public DdWindow_RewardItem Window_RewardItem;

			public GameObject 		Hint;

			public GameObject		QuizRoot;
			public DdWindow_Quiz[]	Window_Quiz;

			public GameObject 		TI;
			public Text				TI_text;
        }

		/// <summary>
		/// Set in Awake; DdScene_Lobby writes _state through it right after changing scene.
		/// </summary>
		public static DdScene_MainGame instance;

		public NSetting						Setting = new NSetting();

		public DdDungeonStage				_currentStage;

		public DdWindow_Quiz				_currentQuiz;
		public DdMiniGame					_currentMiniGame;
		/// <summary>
		/// Stays at Max until the lobby writes a stage state; read through State.
		/// </summary>
		public eCombinationState2			_state = eCombinationState2.Max;

		public DdRoot						Root { get { return DdRoot.Instance; } }

		public eCombinationState2			State => _state;

		// Lifecycle ==============================================================================
		void Awake() {
			instance = this;

        }

		public override void OnEnable() {
			base.OnEnable();
			
			// The stage is built first; the quiz root is then hidden so a new stage opens with no
			// quiz area showing.
			StartDungeonStage( DdNetDataCenter.Stage );

			Setting.QuizRoot.SetActive( false );
		}

		public override void OnDisable() {
			// Destroying the stage here means re-enabling the scene rebuilds it from scratch
			// instead of reusing the old one.
			DestroyCurrentDungeonStage();

			base.OnDisable();
		}
		// ========================================================================================

		
		public void StartDungeonStage(int stage) {
			DestroyCurrentDungeonStage();

			var res = Root.FindDungeonStagePrefab( stage );
			var go = Instantiate( res.gameObject, Setting.StageRoot );
			go.SetActive( true );

			_currentStage = go.GetComponent<DdDungeonStage>();

			OpenDungeonPage( 1 );
		}

		public void DestroyCurrentDungeonStage() {
			if( _currentStage != null ) {
				Destroy( _currentStage.gameObject );
			}

			// Cleared even after Destroy, because Unity destroys at the end of the frame and the
			// field would otherwise still point at the object being destroyed.
			_currentStage = null;
		}

		public void OpenDungeonPage(int pageID) {
			_currentStage.OpenDungeonPage( pageID );

			JSoundManager.Instance.PlayEffectSync( "ItemPurchase" );
        }

		public void OpenRewardItemPopup( string rewardItemID, string rewardExplanation ) {
			Setting.Window_RewardItem.OpenPopup( rewardItemID, rewardExplanation );
		}

		public void OpenRewardObject( string rewardObjectID ) {
			_currentStage.OpenRewardObject( rewardObjectID );
		}


		public void StartQuiz( string quizID, Action<bool> fun_res ) {
			CloseCurrentQuiz();

			var info = DdNetDataCenter.FindQuiz( quizID );
			// For an unknown quizID the error is logged and fun_res is never invoked; the previous
			// quiz has already been closed by then.
			if( info == null ) {
				Debug.LogError( "Quiz DataInfo Not Found." + quizID );

				return;
			}

			var res = Root.FindQuizPrefab( info.QuizType );
			var go = Instantiate( res.gameObject, Setting.StageRoot );
			go.SetActive( true );

			_currentQuiz = go.GetComponent<DdWindow_Quiz>();
			_currentQuiz.StartQuiz( info, fun_res );
		}

		public void CloseCurrentQuiz() {
			if( _currentQuiz != null ) {
				Destroy( _currentQuiz.gameObject );
			}

			_currentQuiz = null;
		}


		public void StartMinigame( eMinigameType minigameID, Action<bool> fun_res ) {
			CloseMinigame();

			var res = Root.FindMiniGamePrefab( minigameID );
			// Unlike stages and quizzes, the minigame clone is placed under the prefab's own
			// parent, so it sits where the prefab sits in the hierarchy.
			var go = Instantiate( res.gameObject, res.transform.parent );
			go.SetActive( true );

			_currentMiniGame = go.GetComponent<DdMiniGame>();
			_currentMiniGame.StartMinigame( fun_res );
		}

		public void CloseMinigame() {
			if( _currentMiniGame != null ) {
				Destroy( _currentMiniGame.gameObject );
			}

			_currentMiniGame = null;
		}
            

        #region 메세지박스
        
        public void ShowMessageBox(eMessageBoxType mbtype, string text, Action<eMessageBoxButton> fun_res = null) {
			JSingleton<JWindowManager>.Instance.ShowMessageBox( mbtype, text, fun_res );
		}
		/// <summary>
		/// 메세지 박스 강제 종료
		/// </summary>
		public void CloseMessageBox(eMessageBoxButton btnType = eMessageBoxButton.OK) {
			JSingleton<JWindowManager>.Instance.CloseMessageBox( btnType );
		}

		public void ShowErrorMessage( string text, Action<eMessageBoxButton> fun_res = null ) {
			// Same window call as ShowMessageBox, with the type fixed to None.
			JSingleton<JWindowManager>.Instance.ShowMessageBox( eMessageBoxType.None, text, fun_res );
		}
		#endregion
	}
}
