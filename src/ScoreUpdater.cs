/// <summary>
/// Adds to a float score each physics step, by an amount chosen from the loaded scene name, and
/// shows its whole part in a UI Text. SetScore saves the truncated value to PlayerPrefs under
/// "score". Hurdles reach it through the static instance set in Awake.
/// </summary>
[System.Serializable]
public class ScoreUpdater : UnityEngine.MonoBehaviour
{
	public float score = 0f;
	public UnityEngine.UI.Text scoreText;
	[System.NonSerialized]
	public static ScoreUpdater instance;
	public virtual void Awake ()
	{
		instance = this;
	}
	public virtual void FixedUpdate ()
	{
		if (UnityEngine.Application.loadedLevelName == "MiniGame5_HardScene") {
			// With a 0.02 s fixed step this adds 10 points a second, against 15 for the expert
			// scene and 5 for every other scene.
			score += 0.2f;
			// parseInt drops the fraction, so a score of 12.9 displays as "Score : 12".
			scoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", UnityScript.Lang.UnityBuiltins.parseInt(score).ToString());
		} else if (UnityEngine.Application.loadedLevelName == "MiniGame5_ExpertScene") {
			score += 0.3f;
			scoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", UnityScript.Lang.UnityBuiltins.parseInt(score).ToString());
		} else {
			score += 0.1f;
			scoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", UnityScript.Lang.UnityBuiltins.parseInt(score).ToString());
		}
	}
	public virtual void SetScore ()
	{
		UnityEngine.PlayerPrefs.SetInt("score", ((int)score));
		UnityEngine.PlayerPrefs.Save();
		CancelInvoke();
	}
}
