/// <summary>
/// Reads the score saved under "score", which is 0 if none was saved, and writes it with fixed
/// styling into the GUIText of the object tagged "score". Releasing the left mouse button loads the
/// main menu scene.
/// </summary>
[System.Serializable]
public class camScript : UnityEngine.MonoBehaviour
{
	public int score = 0;
	public virtual void Start ()
	{
		score = UnityEngine.PlayerPrefs.GetInt("score");
		// The scene must hold an object with this tag that carries a GUIText, or this line throws.
		UnityEngine.GUIText textObject = UnityEngine.GameObject.FindGameObjectWithTag("score").GetComponent<UnityEngine.GUIText>();
		textObject.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", score);
		textObject.color = UnityEngine.Color.black;
		textObject.fontSize = 43;
		textObject.fontStyle = UnityEngine.FontStyle.Bold;
		textObject.alignment = UnityEngine.TextAlignment.Center;
	}
	public virtual void Update ()
	{
		if (UnityEngine.Input.GetMouseButtonUp(0))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
