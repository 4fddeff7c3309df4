// Stand-in for tk2d's tile-map runtime namespace: CharacterStaff and CharacterWardrobe import it and
// use nothing from it. A namespace reaches another assembly only through a type it holds, so it holds
// this empty internal marker.
namespace tk2dRuntime.TileMap
{
	internal static class NamespaceMarker
	{
	}
}
