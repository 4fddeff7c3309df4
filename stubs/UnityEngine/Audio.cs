// Stand-in for Unity's AudioClip: a sound asset that plays nothing. A resource loaded by path (a blank
// placeholder here) is taken as a clip.
namespace UnityEngine
{
	public class AudioClip
	{
		public static explicit operator AudioClip(Object asset)
		{
			return asset == null ? null : new AudioClip();
		}
	}
}
