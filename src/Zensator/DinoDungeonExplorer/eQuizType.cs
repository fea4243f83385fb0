/*
 * Normal is the only quiz type, so an unset field means Normal.
 */
namespace Zensator.DinoDungeonExplorer
{
    public enum eQuizType
    {
        Normal
    }
}
