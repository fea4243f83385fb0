// Stand-in for the minigames' own gameplay, which isn't here: a level can be started, and Win ends
// the running minigame as a won one.
using UnityEngine;
using Zensator.DinoDungeonExplorer;

public class GameManager : MonoBehaviour
{
    public int Level = -1;

    public void StartLevel(int level)
    {
        Level = level;
        Debug.Log("[MiniGame]StartLevel:" + level);
    }

    public void Win()
    {
        DdMiniGame.Current.GameSucceed = true;
        Debug.Log("[MiniGame]Win");
    }
}
