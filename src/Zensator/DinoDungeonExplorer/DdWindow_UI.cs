/*
 * Singleton game HUD that hides the map and zeroes the score on Awake, counts elapsed play time
 * each frame, and opens or closes the map on request.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Zensator.DinoDungeonExplorer {
	public class DdWindow_UI : MonoBehaviour
	{
		public static DdWindow_UI instance;
		public static int count;
		public GameObject gameobjectMap;
		public Text gameTimeUI;
	private float setTime;
		public Text Score;


		public void Awake()
		{
			instance = this;
			gameobjectMap.SetActive(false);
			Score.text = "0";

		}
		/// <summary>
		/// For example, 125.7 seconds shows 2 : 05; only the seconds get zero-padded, and the
		/// minutes wrap back to 0 after 60.
		/// </summary>
		void Update()
		{
			setTime += Time.deltaTime;

			string mm = ((int)setTime / 60 % 60).ToString();
			string ss = ((int)setTime % 60).ToString();

			if ((int)(setTime) % 60 < 10)
			{
				gameTimeUI.text = mm + " : " + "0" + ss;
			}
			else
			{
				gameTimeUI.text = mm + " : " + ss;
			}
		}

		public void MapActive()
		{
			gameobjectMap.SetActive(true);
		}

		public void Close()
		{
			gameobjectMap.SetActive(false);
		}


	}

}
