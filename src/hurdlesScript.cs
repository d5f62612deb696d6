/// <summary>
/// Scrolls an obstacle left each physics step. Once it passes x = -5 it moves back to x = 60 and
/// takes the picker's current ground or air sprite, so the same object is reused. Touching the
/// player spawns an optional particle effect and destroys the player; half a second later the score
/// is saved and the game-over scene loads.
/// </summary>
[System.Serializable]
public class hurdlesScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform particleDeath;
	public float speed = 0f;
	public bool isAir = false;
	public virtual void Start ()
	{
	}
	public virtual void FixedUpdate ()
	{
		// Hard and expert scenes move 20% faster, so a speed of 10 covers 12 units a second
		// instead of 10.
		if (UnityEngine.Application.loadedLevelName == "MiniGame5_HardScene" || UnityEngine.Application.loadedLevelName == "MiniGame5_ExpertScene")
			transform.Translate((-speed * 1.2f * UnityEngine.Time.deltaTime), 0, 0);
		else transform.Translate((-speed * UnityEngine.Time.deltaTime), 0, 0);
		// Transform.position returns a Vector3 value, so it is copied, edited and written back.
		if (!(transform.position.x >= -5)) {
			UnityEngine.Vector3 position = transform.position;
			position.x = 60;
			transform.position = position;
			if (!isAir)
				GetComponent<UnityEngine.SpriteRenderer>().sprite = RandomSpritePicker.instance.spriteCurrentGround;
			else GetComponent<UnityEngine.SpriteRenderer>().sprite = RandomSpritePicker.instance.spriteCurrentAir;
		}
	}
	public virtual void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.tag.Equals("Player")) {
			if ((bool)particleDeath)
				UnityEngine.Object.Instantiate(particleDeath, other.transform.position, other.transform.rotation);
			// Invoke finds the method by the string "invoke", so renaming that method breaks the
			// game-over step without a compile error.
			Invoke("invoke", 0.5f);
			// Only the player is destroyed, so this hurdle stays alive to run the pending call.
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
	public virtual void invoke ()
	{
		// The score is saved before the scene load so the game-over screen can read it from
		// PlayerPrefs.
		ScoreUpdater.instance.SetScore();
		UnityEngine.Application.LoadLevel("MiniGame5_GameOver");
		CancelInvoke();
	}
}
