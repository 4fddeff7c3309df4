// Stand-in for Unity's AudioClip: a sound asset that holds its name and plays nothing. A resource
// loaded by path (a blank placeholder here) is taken as a clip of that name.
namespace UnityEngine
{
	public class AudioClip
	{
		public string name;

		public static explicit operator AudioClip(Object asset)
		{
			return asset == null ? null : new AudioClip { name = asset.name };
		}
	}
}
