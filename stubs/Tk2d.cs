// Stand-in for 2D Toolkit (tk2d, a renderer, not rebuilt): sprites, clipped sprites, text meshes and
// sprite animators keep what the scripts set and read back; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);
	public int spriteId;
	public string[] spriteNames = new string[0];

	public int GetSpriteIdByName(string spriteName) { return Array.IndexOf(spriteNames, spriteName); }
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dClippedSprite : tk2dSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	string clip;

	public void Play(string clipName) { clip = clipName; }
	public bool IsPlaying(string clipName) { return clip == clipName; }
}
