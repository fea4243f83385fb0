/*
 * Animation and button callbacks for NPC windows in later stages. The quiz methods forward to the
 * quiz handler of the parent page object. The Stage methods find a page object by reward ID under
 * the "Page1" page of StageRoot's first child, show it, unlock or trigger it, and hide this
 * window. Anim_Start and Anim_End disable and then re-enable the parent's Button around an
 * animation.
 */
using Zensator.DinoDungeonExplorer;
using UnityEngine;
using UnityEngine.UI;

public class DdWindow_NPCManager : MonoBehaviour
{
    public GameObject StageRoot;

    public void NPC_Quiz()
    {
        this.transform.parent.GetComponent<DdDungeonPageObject>().OnTouch_Quiz(0);
    }
    public void Quiz_Stage3()
    {
        this.transform.parent.GetComponent<DdDungeonPageObject>().OnTouch_Quiz(2);
        // Uses quiz index 2, and closes the window once the quiz has been opened.
        this.gameObject.SetActive(false);
    }
    public void Stage3_Final()
    {
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item23")
            {
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().UnlockItem();
                this.gameObject.SetActive(false);
                return;
            }
        }
    }
    public void Stage4_Game()
    {
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            // This one matches the reward ID "NPC" rather than an item ID.
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
            {
                this.gameObject.SetActive(false);
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().temptemp2();
                return;
            }
        }
    }
    public void Stage4_Final()
    {
        // The state is set before the search, so it changes even when no "Item31" object is found.
        DdScene_MainGame.instance._state = eCombinationState2.Stage4_Master;
        DdDungeonPageObject[] objs = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item31")
            {
                this.gameObject.SetActive(false);
                objs[i].gameObject.SetActive(true);
                objs[i].GetComponent<DdDungeonPageObject>().UnlockItem();
                return;
            }
        }
    }

    public void Anim_Start()
    {
        // Anim_Start and Anim_End must run as a pair; if the end event never fires, the parent
        // button stays non-interactable.
        this.transform.parent.GetComponent<Button>().interactable = false;
    }
    public void Anim_End()
    {
        this.transform.parent.GetComponent<Button>().interactable = true;
    }

    public void NPC_Potion()
    {
    }
}
