/*
 * Animation-event handlers for door objects and a colored stone puzzle on a dungeon page. The door
 * methods check which door objects in the parent page object's settings are active and play the
 * matching Animator states. Statecheck closes the puzzle once RedClose, BlueClose and YellowClose
 * have hidden all three check markers. It then shows the smoke, plays the closing animation on the
 * parent and on every red, blue and yellow stone, and reveals the "Item75" object on stage 2's
 * first page.
 */
using Zensator.DinoDungeonExplorer;
using UnityEngine;

public class DoorStateCheck : MonoBehaviour
{
    public GameObject RedCheck;
    public GameObject BlueCheck;
    public GameObject YellowCheck;
    public GameObject Smoke;
    public void DoorState()
    {
        DdDungeonPageObject ddDungeonPageobj = this.transform.parent.GetComponent<DdDungeonPageObject>();
        
        // Both the upper and lower doors must be active; if either one is hidden, no animation
        // plays.
        if (ddDungeonPageobj.Setting.Door_up.activeSelf && ddDungeonPageobj.Setting.Door_down.activeSelf)
        {
            ddDungeonPageobj.Setting.Door_down.GetComponent<Animator>().Play("Block_Closing");
            ddDungeonPageobj.Setting.Door_up.GetComponent<Animator>().Play("Block_Closing");
            ddDungeonPageobj.GetComponent<Animator>().Play("Door_Active");
        }
    }
    public void DoorState2()
    {
        DdDungeonPageObject ddDungeonPageobj = this.transform.parent.GetComponent<DdDungeonPageObject>();

        if (ddDungeonPageobj.Setting.Door_middle.activeSelf)
        {
            // Reward IDs other than Item26 and Item27 play nothing, even when the middle door is
            // active.
            if (ddDungeonPageobj.Setting.RewardItemID == "Item26")
            {
                ddDungeonPageobj.GetComponent<Animator>().Play("1_2Door_Active");
            }
            else if (ddDungeonPageobj.Setting.RewardItemID == "Item27")
            {
                ddDungeonPageobj.GetComponent<Animator>().Play("1_2Door_Active_Right");
            }
        }
    }
    public void DoorState3()
    {
        DdDungeonPageObject ddDungeonPageobj = this.transform.parent.GetComponent<DdDungeonPageObject>();

        if (ddDungeonPageobj.Setting.Door_middle.activeSelf)
        {
            // Unlike DoorState2, this plays "1_2Door_Active" whatever the reward ID.
            ddDungeonPageobj.GetComponent<Animator>().Play("1_2Door_Active");
        }
    }
    public void Statecheck()
    {
        // The markers are checked on every call, so once all three are hidden, each later call
        // runs the closing sequence again.
        if (!RedCheck.activeSelf && !BlueCheck.activeSelf && !YellowCheck.activeSelf)
        {
            Smoke.SetActive(true);
            this.transform.parent.GetComponent<Animator>().Play("2_1Stone_Closing");
            foreach (GameObject obj in this.transform.parent.GetComponent<DdDungeonPageObject>().Setting.Reds)
            {
                obj.GetComponent<Animator>().Play("2_1Stone_Closing");
            }
            foreach (GameObject obj in this.transform.parent.GetComponent<DdDungeonPageObject>().Setting.Blues)
            {
                obj.GetComponent<Animator>().Play("2_1Stone_Closing");
            }
            foreach (GameObject obj in this.transform.parent.GetComponent<DdDungeonPageObject>().Setting.Yellows)
            {
                obj.GetComponent<Animator>().Play("2_1Stone_Closing");
            }
            // The stage is found by its instantiated name "DungeonStage2(Clone)" under the
            // StageRoot from the settings, not by child index as in the NPC windows.
            DdDungeonPageObject[] objs = this.transform.parent.GetComponent<DdDungeonPageObject>().Setting.StageRoot.transform.Find("DungeonStage2(Clone)").Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item75")
                {
                    objs[i].gameObject.SetActive(true);
                    return;
                }
            }
        }
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    public void RedClose()
    {
        RedCheck.SetActive(false);
    }
    public void BlueClose()
    {
        BlueCheck.SetActive(false);
    }
    public void YellowClose()
    {
        YellowCheck.SetActive(false);
    }
}
