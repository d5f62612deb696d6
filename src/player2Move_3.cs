/// <summary>
/// Runs a grounded CharacterController player that jumps on a left mouse press in the middle third
/// of the screen, spawning a particle and, unless muted in PlayerPrefs, a jump sound. Horizontal
/// input steers only on the ground, gravity pulls every frame, and Escape loads the main menu.
/// </summary>
[System.Serializable]
public class player2Move_3 : UnityEngine.MonoBehaviour
{
	public float jump = 0f;
	public float gravity = 0f;
	public UnityEngine.Transform particleJump;
	public UnityEngine.AudioClip soundJump;
	private float soundRate = 0f;
	private float soundDelay = 0f;
	private bool isSoundMuted = false;
	private bool isMusicMuted = false;
	private UnityEngine.Vector3 velocity = UnityEngine.Vector3.zero;
	/// <summary>
	/// Starts the clip only if nothing is playing and Time.time is beyond soundRate. soundRate is
	/// Time.time times the delay parameter, which hides the field, so with the 0 passed from Update
	/// it drops to 0 and only the busy check limits playback.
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
		UnityEngine.Vector3 particlePos = new UnityEngine.Vector3(transform.position.x, (transform.position.y - 0.25f), transform.position.z);
		UnityEngine.CharacterController controller = ((UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController)));
		ActionOnBackButton();
		if (controller.isGrounded) {
			velocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, 0);
			// The two tests bound the middle third: on a 1080-pixel screen the lower edge is 1080
			// - 720 = 360 and the upper is 1080 - 360 = 720, so a press jumps when 360 < y <= 720.
			if (UnityEngine.Input.GetMouseButtonDown(0)) if (!(UnityEngine.Input.mousePosition.y <= (UnityEngine.Screen.height - ((2 * UnityEngine.Screen.height) / 3)))) if (!(UnityEngine.Input.mousePosition.y > (UnityEngine.Screen.height - ((1 * UnityEngine.Screen.height) / 3)))) {
					velocity.y = jump;
					UnityEngine.Object.Instantiate(particleJump, particlePos, transform.rotation);
					if (!isSoundMuted)
						StartCoroutine(PlaySound(soundJump, 0));
				}
		}
		// Gravity applies on the ground as well, so Move keeps the controller pressed down and
		// isGrounded stays set.
		velocity.y -= (gravity * UnityEngine.Time.deltaTime);
		// Velocity is per second, so it is scaled by frame time before Move.
		controller.Move((velocity * UnityEngine.Time.deltaTime));
	}
	public virtual void ActionOnBackButton ()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
