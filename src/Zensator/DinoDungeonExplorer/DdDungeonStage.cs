using System.Linq;

namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// One dungeon stage: its DdDungeonPage children are the pages, numbered from 1 in child order.
    /// </summary>
    public class DdDungeonStage : DdBaseObject
    {
        public int StageIndex;

        /// <summary>
        /// Shows page pageID and hides the others.
        /// </summary>
        public void OpenDungeonPage(int pageID)
        {
            var pages = Enumerable.Range(0, transform.childCount)
                .Select(i => transform.GetChild(i).GetComponent<DdDungeonPage>()).Where(p => p != null).ToArray();
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].gameObject.SetActive(i + 1 == pageID);
            }
        }

        /// <summary>
        /// Shows the page object whose ObjectID is rewardObjectID.
        /// </summary>
        public void OpenRewardObject(string rewardObjectID)
        {
            var obj = GetComponentsInChildren<DdDungeonPageObject>(true).FirstOrDefault(o => o.Setting.ObjectID == rewardObjectID);
            if (obj != null)
            {
                obj.gameObject.SetActive(true);
            }
        }
    }
}
