/// <summary>
/// Each frame turns elapsed time into a frame index at 20 frames per second over a sheet of 9
/// columns and 1 row, then sets the material's texture scale and offset to show that cell. Start
/// runs it once so a frame is set before the first Update.
/// </summary>
[System.Serializable]
public class playerAnimationMainMenu : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
		aniSprite(9, 1, 1, 1, 9, 20);
	}
	public virtual void Update ()
	{
		aniSprite(9, 1, 1, 1, 9, 20);
	}
	public virtual void aniSprite (int columnSize, int rowSize, int colFrameStart, int rowFrameStart, int totalFrames, int framesPerSecond)
	{
		// The cast truncates, so the frame changes every 1/20 s.
		int animFrame = ((int)(UnityEngine.Time.time * framesPerSecond));
		animFrame %= totalFrames;
		UnityEngine.Vector2 frameSize = new UnityEngine.Vector2(1f / columnSize, 1f / rowSize);
		int col = (animFrame % columnSize);
		int row = (animFrame / columnSize);
		// At Time.time 1.0 the frame is 20 % 9 = 2, giving col 2 and row 0. With a scale of (1/9,
		// 1), both start indices add one, so the offset is (3/9, -1).
		UnityEngine.Vector2 frameOffset = new UnityEngine.Vector2(((col + colFrameStart) * frameSize.x), ((1 - frameSize.y) - ((row + rowFrameStart) * frameSize.y)));
		GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = frameOffset;
		GetComponent<UnityEngine.Renderer>().material.mainTextureScale = frameSize;
	}
}
