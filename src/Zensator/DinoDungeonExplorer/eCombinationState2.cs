namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// The story's progress, in play order. DdDungeonPageObject.OnClick_Phase1_1 handles every state
    /// before Stage1_Book as the start of stage 1, so only Stage1, Stage1_CheckFail and
    /// Stage1_Hammer come before it. Max is the state before any stage is chosen.
    /// </summary>
    public enum eCombinationState2
    {
        Stage1,
        Stage1_CheckFail,
        Stage1_Hammer,
        Stage1_Book,
        Stage1_Ladder,
        Stage1_RecipeOpen,
        Stage1_1,
        Stage1_1_GoLamp,
        Stage1_1_Glove,
        Stage1_Back,
        Stage1_1_Back,
        Stage1_1_Potion,
        Stage1_1_Food,
        Stage2_Fin,
        Stage3,
        Stage3_Quiz,
        Stage3_Bottle,
        Stage3_Dae,
        Stage3_final,
        Stage4,
        Stage4_Game,
        Stage4_Axe,
        Stage4_Map,
        Stage4_Master,
        Stage5,
        Stage5_Snow,
        Stage5_GetItem,
        Stage5_Final,
        Stage6,
        Stage6_Poison,
        Stage6_HolyWater,
        Stage6_Sword,
        Stage6_Stone,
        Stage6_Fin,
        Max
    }
}
