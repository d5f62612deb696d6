/// <summary>
/// Moves a CharacterController player under gravity. While it is grounded it reads horizontal input
/// and jumps on a left mouse press in the top third of the screen, spawning a particle and playing
/// the jump clip unless sound is muted in PlayerPrefs. Escape returns to the main menu.
/// </summary>
[System.Serializable]
public class player1Move_3 : UnityEngine.MonoBehaviour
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
	/// The clip starts only if the AudioSource is silent and Time.time exceeds soundRate, which is
	/// set to Time.time times the delay argument. The zero passed from Update sets it to 0, so a
	/// new jump sound waits only for the previous one to end.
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
			// Velocity is rebuilt only on the ground, so a jump keeps its horizontal part until
			// landing.
			velocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, 0);
			// Height minus a third of height marks the top third: on a 1080-pixel screen 1080 -
			// 360 = 720, so a press must be above y 720.
			if (UnityEngine.Input.GetMouseButtonDown(0)) if (!(UnityEngine.Input.mousePosition.y <= (UnityEngine.Screen.height - ((1 * UnityEngine.Screen.height) / 3)))) {
				velocity.y = jump;
				UnityEngine.Object.Instantiate(particleJump, particlePos, transform.rotation);
				if (!isSoundMuted)
					StartCoroutine(PlaySound(soundJump, 0));
			}
		}
		velocity.y -= (gravity * UnityEngine.Time.deltaTime);
		// Move expects a displacement, so velocity is scaled by the frame time here.
		controller.Move((velocity * UnityEngine.Time.deltaTime));
	}
	public virtual void ActionOnBackButton ()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel("MiniGame5_mainMenu");
	}
}
