/*
 * UI callbacks for an NPC window that move the dungeon sequence forward. Potion, Game1 and Fin
 * each search the page objects of the "Page1" page under StageRoot's first child for the one with
 * a given reward ID, show it and trigger it. Potion and Fin also set the main game's combination
 * state. Quiz2 and Fin2 act instead on the page object that is this window's parent.
 */
using UnityEngine;
using Zensator.DinoDungeonExplorer;
using UnityEngine.UI;

public class DdWindow_NPC2 : MonoBehaviour
{
    public GameObject StageRoot;

    void Start()
    {
    }

    void Update()
    {
        
    }

    public void Potion()
    {
        // The search stops at the first match; if no object matches, nothing is shown and the
        // state is unchanged.
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item14")
            {
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().UnlockItem();
                DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Potion;
                return;
            }
        }
    }
    public void Quiz2()
    {
        // This window uses quiz index 1; the manager window uses 0 and 2.
        this.transform.parent.GetComponent<DdDungeonPageObject>().OnTouch_Quiz(1);
    }
    public void Game1()
    {
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item17")
            {
                // Unlike Potion, this window is hidden before the reward object is shown.
                this.gameObject.SetActive(false);
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().temptemp();
                return;
            }
        }
    }
    public void Fin()
    {
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item18")
            {
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().UnlockItem();
                this.gameObject.SetActive(false);
                DdScene_MainGame.instance._state = eCombinationState2.Stage2_Fin;
                return;
            }
        }
    }
    public void Fin2()
    {
        this.gameObject.SetActive(false);
        this.transform.parent.GetComponent<DdDungeonPageObject>().Setting.Popup_final_phase2.SetActive(true);
    }
}
