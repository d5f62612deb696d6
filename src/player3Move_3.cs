/// <summary>
/// Moves a CharacterController player that, while grounded, reads horizontal input and jumps when
/// the left mouse button is pressed in the bottom third of the screen. A jump spawns a particle
/// and, unless PlayerPrefs marks sound as muted, plays the jump clip. Escape loads the main menu.
/// </summary>
[System.Serializable]
public class player3Move_3 : UnityEngine.MonoBehaviour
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
	/// Plays only if the AudioSource is idle and Time.time has passed soundRate. soundRate is set
	/// to Time.time times the delay argument, which shadows the field, so the 0 passed here resets
	/// it to 0 and jumps are limited only by the clip still playing.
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
			// In the air this is skipped, so the last grounded horizontal speed carries on while
			// gravity accumulates.
			velocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, 0);
			// Screen y starts at the bottom, so on a 1080-pixel screen a press below y 360 jumps
			// and one at exactly 360 does not.
			if (UnityEngine.Input.GetMouseButtonDown(0)) if (!(UnityEngine.Input.mousePosition.y >= (UnityEngine.Screen.height / 3))) {
					velocity.y = jump;
					UnityEngine.Object.Instantiate(particleJump, particlePos, transform.rotation);
					if (!isSoundMuted)
						StartCoroutine(PlaySound(soundJump, 0));
				}
		}
		// Gravity also applies while grounded, so Move keeps touching the floor and isGrounded
		// stays true.
		velocity.y -= (gravity * UnityEngine.Time.deltaTime);
		controller.Move((velocity * UnityEngine.Time.deltaTime));
	}
	public virtual void ActionOnBackButton ()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
