// Stand-in for 2D Toolkit's sprite and sprite animator: the members the game's scripts call.
// Nothing is drawn: the sprite keeps its colour, the animator whether it was told to play.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}
