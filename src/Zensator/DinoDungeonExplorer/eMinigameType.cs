namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// None comes first, so an unset page object setting means no minigame.
    /// </summary>
    public enum eMinigameType
    {
        None,
        Minigame2,
        Minigame4,
        Minigame5,
        Minigame6
    }
}
