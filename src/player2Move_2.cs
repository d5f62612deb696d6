/// <summary>
/// Controls a CharacterController player that, while grounded, follows horizontal input and jumps
/// on a left mouse press in the bottom half of the screen. Each jump spawns a particle and, unless
/// PlayerPrefs marks sound as muted, a jump sound. Gravity pulls every frame and Escape loads the
/// main menu.
/// </summary>
[System.Serializable]
public class player2Move_2 : UnityEngine.MonoBehaviour
{
	public float jump = 0f;
	public float gravity = 0f;
	public UnityEngine.Transform particleJump;
	public UnityEngine.AudioClip soundJump;
	private float soundRate = 0f;
	private float soundDelay = 0f;
	private UnityEngine.Vector3 velocity = UnityEngine.Vector3.zero;
	private bool isSoundMuted = false;
	private bool isMusicMuted = false;
	/// <summary>
	/// Skips playback while the AudioSource is busy or Time.time has not passed soundRate.
	/// soundRate is set to Time.time times the delay parameter, which shadows the field, so the 0
	/// passed on each jump keeps that time gate open.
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
			// Only a grounded frame replaces velocity, so gravity builds up in the air on top of
			// the last grounded values.
			velocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, 0);
			// Screen y runs from the bottom, so on a 1080-pixel screen a press must be below y 540
			// to jump; a press exactly at 540 does nothing.
			if (UnityEngine.Input.GetMouseButtonDown(0)) if (!(UnityEngine.Input.mousePosition.y >= (UnityEngine.Screen.height / 2))) {
				velocity.y = jump;
				UnityEngine.Object.Instantiate(particleJump, particlePos, transform.rotation);
				if (!isSoundMuted)
					StartCoroutine(PlaySound(soundJump, 0));
			}
		}
		// Subtracting gravity even on the ground keeps Move pushing down, which is what leaves
		// isGrounded true.
		velocity.y -= (gravity * UnityEngine.Time.deltaTime);
		controller.Move((velocity * UnityEngine.Time.deltaTime));
	}
	public virtual void ActionOnBackButton ()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
