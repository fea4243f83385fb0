// DdDungeonPageObject.cs names this namespace in a using; none of its types are in these files.
namespace Zensator.DinoDungeonExplorer.UI
{
}
