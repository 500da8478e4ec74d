// Stand-in for UnityEngine.Animation and AnimationClip: an animation keeps its clip and whether it plays; nothing moves.
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; set; }
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }

		public bool Play()
		{
			isPlaying = true;
			return true;
		}

		public void Stop() { isPlaying = false; }
	}
}
