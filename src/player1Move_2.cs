/// <summary>
/// Drives a CharacterController player. While grounded it takes horizontal input and jumps on a
/// left mouse press in the top half of the screen, spawning a jump particle and, unless muted, a
/// jump sound. Gravity is applied every frame, and Escape loads the main menu; mute flags are read
/// from PlayerPrefs once in Start.
/// </summary>
[System.Serializable]
public class player1Move_2 : UnityEngine.MonoBehaviour
{
	public float jump = 0f;
	public float gravity = 0f;
	public UnityEngine.Transform particleJump;
	public UnityEngine.AudioClip soundJump;
	private bool isSoundMuted = false;
	private bool isMusicMuted = false;
	private float soundRate = 0f;
	private float soundDelay = 0f;
	private UnityEngine.Vector3 velocity = UnityEngine.Vector3.zero;
	/// <summary>
	/// Plays only when the AudioSource is idle and Time.time is past soundRate. soundRate becomes
	/// Time.time times the soundDelay parameter, which hides the field of that name. The call from
	/// Update passes 0, which resets the gate to 0 and leaves the idle check as the only limit.
	/// </summary>
	public virtual System.Collections.IEnumerator PlaySound (object soundName, float soundDelay)
	{
		if (!GetComponent<UnityEngine.AudioSource>().isPlaying && !(UnityEngine.Time.time <= soundRate)) {
			soundRate = (UnityEngine.Time.time * soundDelay);
			GetComponent<UnityEngine.AudioSource>().clip = ((UnityEngine.AudioClip)Boo.Lang.Runtime.RuntimeServices.Coerce(soundName, typeof(UnityEngine.AudioClip)));
			GetComponent<UnityEngine.AudioSource>().Play();
			yield return new UnityEngine.WaitForSeconds(GetComponent<UnityEngine.AudioSource>().clip.length);
		}
	}
	public virtual void Start ()
	{
		if (UnityEngine.PlayerPrefs.GetInt("Muted_Sound") == 1)
			isSoundMuted = true;
		if (UnityEngine.PlayerPrefs.GetInt("Muted_Music") == 1)
			isMusicMuted = true;
	}
	public virtual void Update ()
	{
		UnityEngine.Debug.Log(gameObject.transform.position.ToString());
		UnityEngine.Vector3 particlePos = new UnityEngine.Vector3(transform.position.x, (transform.position.y - 0.25f), transform.position.z);
		UnityEngine.CharacterController controller = ((UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController)));
		ActionOnBackButton();
		if (controller.isGrounded) {
			// Velocity is rebuilt from input only while grounded; in the air the last grounded
			// velocity carries on and gravity accumulates.
			velocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, 0);
			// Screen y counts up from the bottom, so on a 1080-pixel screen a press must be above
			// y 540 to jump.
			if (UnityEngine.Input.GetMouseButtonDown(0)) if (!(UnityEngine.Input.mousePosition.y <= (UnityEngine.Screen.height / 2))) {
				velocity.y = jump;
				UnityEngine.Object.Instantiate(particleJump, particlePos, transform.rotation);
				if (!isSoundMuted)
					StartCoroutine(PlaySound(soundJump, 0));
			}
		}
		// Gravity is also subtracted while grounded, so Move keeps pressing into the floor and
		// isGrounded stays true on the next frame.
		velocity.y -= (gravity * UnityEngine.Time.deltaTime);
		controller.Move((velocity * UnityEngine.Time.deltaTime));
	}
	public virtual void ActionOnBackButton ()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
