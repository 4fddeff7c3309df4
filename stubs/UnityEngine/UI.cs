// Stand-in for Unity's UI package (namespace UnityEngine.UI): the game's shop buttons import it and
// call none of its members, so it holds nothing the game can use.
namespace UnityEngine.UI
{
	internal static class Empty
	{
	}
}
