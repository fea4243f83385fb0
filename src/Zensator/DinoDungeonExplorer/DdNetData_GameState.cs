/*
 * Declares a class with no fields or methods, so it carries no data.
 */
namespace Zensator.DinoDungeonExplorer
{
    public class DdNetData_GameState
    {
    }
}
