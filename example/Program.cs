// The start: plays the engine's part for the scripts in src/ under the stand-in engine. It builds a
// level's objects in code (sprites, the clip and the prefabs are plain named objects), reads one
// command a line ("tap Y", "esc", "wait N"), runs frames and prints what the scripts did.
public static class Program
{
	/// <summary>
	/// Length 0.5 makes the stub's AudioSource report playing for 25 frames after Play. That is how
	/// Status shows the jump sound.
	/// </summary>
	private static readonly UnityEngine.AudioClip soundJump = new UnityEngine.AudioClip { name = "soundJump", length = 0.5f };
	/// <summary>
	/// Index 0 of each array is the sprite that Hurdle gives at creation, and Build hands both
	/// arrays to RandomSpritePicker.
	/// </summary>
	private static readonly UnityEngine.Sprite[] groundSprites = { new UnityEngine.Sprite { name = "rock" }, new UnityEngine.Sprite { name = "log" } };
	private static readonly UnityEngine.Sprite[] airSprites = { new UnityEngine.Sprite { name = "bird" } };
	/// <summary>
	/// This is 2 or 3 and stays fixed for the run. Build reads it to lay out lanes, and Hurdle
	/// reads it to pick sprites.
	/// </summary>
	private static int players;

	public static void Main (string[] args)
	{
		if (args.Length == 0) {
			System.Console.WriteLine("usage: dotnet run --project example -- LEVEL [PLAYERS]");
			return;
		}
		// Any second argument other than "3", or none at all, gives two players.
		players = args.Length > 1 && args[1] == "3" ? 3 : 2;
		// This is set before Build, because AddComponent sends Awake at once and a script reading
		// the screen height there must already see 900.
		UnityEngine.Screen.height = 900;
		Build(args[0]);
		string line;
		while ((line = System.Console.ReadLine()) != null) {
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			float y;
			int count;
			// A tap takes two frames: the press, then the release at the same height.
			if (words.Length == 2 && words[0] == "tap" && float.TryParse(words[1], out y)) {
				UnityEngine.Input.mouseDown = true;
				UnityEngine.Input.mousePosition = new UnityEngine.Vector3(0, y, 0);
				Frame();
				// RunFrame clears all input after the first frame, mousePosition included, so the
				// height is set again for the release.
				UnityEngine.Input.mouseUp = true;
				UnityEngine.Input.mousePosition = new UnityEngine.Vector3(0, y, 0);
				Frame();
			} else if (words.Length == 1 && words[0] == "esc") {
				// The key counts for this one frame only.
				UnityEngine.Input.keyDown = UnityEngine.KeyCode.Escape;
				Frame();
			} else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out count)) {
				// Each frame is 0.02 s, so "wait 50" moves the clock one second. A count of zero
				// or less runs no frame but still prints the status.
				for (int i = 0; i < count; i++)
					Frame();
			} else {
				System.Console.WriteLine("unknown command, skipped: " + line);
				// An unknown line prints no status.
				continue;
			}
			Status();
		}
	}

	private static void Frame ()
	{
		// A true return means every object of the old level is already destroyed and
		// loadedLevelName names the new level, so that level's objects are built here.
		if (UnityEngine.FrameRunner.RunFrame()) {
			Build(UnityEngine.Application.loadedLevelName);
			System.Console.WriteLine("level loaded: " + UnityEngine.Application.loadedLevelName);
		}
	}

	private static void Build (string level)
	{
		// The name is set first so that scripts reading the level name in Awake, which
		// AddComponent sends, see the level being built.
		UnityEngine.Application.loadedLevelName = level;
		// These are the same objects the GameOver test builds: a GUIText tagged score and a
		// camScript.
		if (level == "MiniGame5_GameOver") {
			UnityEngine.GameObject label = new UnityEngine.GameObject("score label");
			label.tag = "score";
			label.AddComponent<UnityEngine.GUIText>();
			new UnityEngine.GameObject("camera").AddComponent<camScript>();
		} else if (level == "MiniGame5_mainMenu") {
			UnityEngine.GameObject menu = new UnityEngine.GameObject("menu player");
			menu.AddComponent<UnityEngine.Renderer>();
			menu.AddComponent<playerAnimationMainMenu>();
		} else {
			// Lanes 3 apart, top lane first; a jump rises about 1.7.
			if (players == 3) {
				Character<player1Move_3>(6);
				Character<player2Move_3>(3);
				Character<player3Move_3>(0);
			} else {
				Character<player1Move_2>(3);
				Character<player2Move_2>(0);
			}
			// The air hurdle's y is 6 with two players and 9 with three, one lane step above the
			// top character. Hurdle therefore gives it the air sprite.
			Hurdle("air hurdle", 25, 3 * players).isAir = true;
			RandomSpritePicker picker = new UnityEngine.GameObject("sprite picker").AddComponent<RandomSpritePicker>();
			picker.spriteRandomGround = groundSprites;
			picker.spriteRandomAir = airSprites;
			UnityEngine.GameObject score = new UnityEngine.GameObject("score");
			score.AddComponent<ScoreUpdater>().scoreText = score.AddComponent<UnityEngine.UI.Text>();
		}
	}

	// A character on its lane, and the ground hurdle coming at it on that lane.
	private static void Character<T> (float lane) where T : UnityEngine.MonoBehaviour, new()
	{
		UnityEngine.GameObject character = new UnityEngine.GameObject(typeof(T).Name);
		character.tag = "Player";
		character.transform.position = new UnityEngine.Vector3(0, lane, 0);
		character.AddComponent<UnityEngine.CharacterController>();
		character.AddComponent<UnityEngine.AudioSource>();
		dynamic script = character.AddComponent<T>();
		script.jump = 10f;
		script.gravity = 30f;
		script.particleJump = new UnityEngine.GameObject("particleJump").transform;
		script.soundJump = soundJump;
		// With x = 15 + 2·lane, lanes 0, 3 and 6 get hurdles at 15, 21 and 27, so they reach x = 0
		// at different times. At z = 0 a hurdle shares the character's unit trigger box when they
		// meet.
		Hurdle("hurdle", 15 + 2 * lane, lane);
	}

	private static hurdlesScript Hurdle (string name, float x, float y)
	{
		UnityEngine.GameObject hurdle = new UnityEngine.GameObject(name);
		hurdle.transform.position = new UnityEngine.Vector3(x, y, 0);
		hurdle.AddComponent<UnityEngine.Collider>();
		// The top lane is 3·(players − 1), and only the air hurdle lies above it. With two
		// players, lane 3 gets rock and y 6 gets bird.
		hurdle.AddComponent<UnityEngine.SpriteRenderer>().sprite = y > 3 * (players - 1) ? airSprites[0] : groundSprites[0];
		hurdlesScript script = hurdle.AddComponent<hurdlesScript>();
		script.speed = 10;
		script.particleDeath = new UnityEngine.GameObject("particleDeath").transform;
		return script;
	}

	private static void Status ()
	{
		// Time.time already counts the frames just run.
		string line = UnityEngine.Application.loadedLevelName + " t=" + UnityEngine.Time.time.ToString("0.00");
		int particles = 0;
		foreach (UnityEngine.GameObject o in UnityEngine.FrameRunner.scene) {
			UnityEngine.Vector3 position = o.transform.position;
			UnityEngine.CharacterController controller = o.GetComponent<UnityEngine.CharacterController>();
			// The implicit bool is false for a missing or destroyed controller, so a dead
			// character drops out of the line.
			if (controller) {
				UnityEngine.AudioSource source = o.GetComponent<UnityEngine.AudioSource>();
				// The clip is read only while playing, and isPlaying stays false until Play, which
				// needs a clip, has set an end time.
				line += " | " + o.name + " y=" + position.y.ToString("0.00") + (controller.isGrounded ? " grounded" : " in air") + (source.isPlaying ? " playing " + source.clip.name : "");
			}
			if (o.GetComponent<hurdlesScript>()) {
				UnityEngine.Sprite sprite = o.GetComponent<UnityEngine.SpriteRenderer>().sprite;
				line += " | " + o.name + " y=" + position.y + " x=" + position.x.ToString("0.0") + " " + (sprite ? sprite.name : "no sprite");
			}
			if (o.GetComponent<UnityEngine.UI.Text>())
				line += " | " + o.GetComponent<UnityEngine.UI.Text>().text;
			if (o.GetComponent<UnityEngine.GUIText>())
				line += " | " + o.GetComponent<UnityEngine.GUIText>().text;
			if (o.GetComponent<playerAnimationMainMenu>()) {
				UnityEngine.Vector2 offset = o.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset;
				line += " | texture offset (" + offset.x.ToString("0.000") + ", " + offset.y.ToString("0.000") + ")";
			}
			// Instantiate names every copy with this suffix, so jump and death particles still in
			// the scene are counted together.
			if (o.name.EndsWith("(Clone)"))
				particles++;
		}
		System.Console.WriteLine(line + " | particles spawned: " + particles);
	}
}
