/*
 * Drives the scripts in src/ through the stub's frame runner and checks what they do: lane-picked
 * jumps from tap heights, jump particles and sound, the back key, scoring per level, hurdle motion
 * and sprites, death followed by the game-over load, the game-over label and the menu animation.
 * Each test starts from the constructor's Reset and builds objects with helpers that wire
 * components as a level does. It then calls RunFrame directly and reads positions, components,
 * PlayerPrefs and the level name. Input is set before a frame and cleared by the runner after it.
 * Every frame is 0.02 s, so frame counts map straight to game time.
 */
using Xunit;

// Tests of what each script does, with the cases it rests on. The scripts run as a level joins them,
// under the stand-in engine's frame runner; its state is shared, so all tests stay in this one class,
// which xunit runs one test at a time. Screen.height is 900 throughout.
public class ScriptTests
{
	/// <summary>
	/// Length 0.5 keeps the stub's AudioSource playing for 25 frames after a jump. JumpEffects
	/// checks that this exact clip is the one played.
	/// </summary>
	private static readonly UnityEngine.AudioClip soundJump = new UnityEngine.AudioClip { name = "soundJump", length = 0.5f };

	public ScriptTests ()
	{
		// xunit builds a new instance for each test, so every test starts from an empty scene,
		// time 0 and empty PlayerPrefs.
		UnityEngine.FrameRunner.Reset();
		UnityEngine.Screen.height = 900;
		// This is the plain level. Tests of other levels set their own name before building
		// objects, so that Awake already sees it.
		UnityEngine.Application.loadedLevelName = "MiniGame5_Scene";
	}

	// A character on its own lane, with the jump controller T set up as a level sets it.
	private static UnityEngine.Transform Character<T> (float lane) where T : UnityEngine.MonoBehaviour, new()
	{
		UnityEngine.GameObject character = new UnityEngine.GameObject(typeof(T).Name);
		character.tag = "Player";
		character.transform.position = new UnityEngine.Vector3(0, lane, 0);
		character.AddComponent<UnityEngine.CharacterController>();
		character.AddComponent<UnityEngine.AudioSource>();
		// dynamic lets one helper set the same-named fields on any of the five jump controllers,
		// whose shared constraint is only MonoBehaviour.
		dynamic script = character.AddComponent<T>();
		script.jump = 10f;
		script.gravity = 30f;
		script.particleJump = new UnityEngine.GameObject("particleJump").transform;
		script.soundJump = soundJump;
		return character.transform;
	}

	private static hurdlesScript Hurdle (float x, float y, bool isAir = false)
	{
		UnityEngine.GameObject hurdle = new UnityEngine.GameObject("hurdle");
		// z = 1 matches the Death test's characters. Characters from Character sit at z = 0, a
		// full unit away, so the stub's trigger test (a difference under 1 on every axis) never
		// fires between them.
		hurdle.transform.position = new UnityEngine.Vector3(x, y, 1);
		hurdle.AddComponent<UnityEngine.Collider>();
		hurdle.AddComponent<UnityEngine.SpriteRenderer>();
		hurdlesScript script = hurdle.AddComponent<hurdlesScript>();
		script.speed = 10;
		script.isAir = isAir;
		return script;
	}

	private static ScoreUpdater Scorer ()
	{
		UnityEngine.GameObject scorer = new UnityEngine.GameObject("score");
		ScoreUpdater updater = scorer.AddComponent<ScoreUpdater>();
		updater.scoreText = scorer.AddComponent<UnityEngine.UI.Text>();
		return updater;
	}

	/// <summary>
	/// Each call is one frame of 0.02 s. The return, true on a level load, goes unread here; tests
	/// read loadedLevelName instead.
	/// </summary>
	private static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			UnityEngine.FrameRunner.RunFrame();
	}

	private static void Tap (float y)
	{
		// Only the press is set. RunFrame clears it after this single frame, so no release
		// follows.
		UnityEngine.Input.mouseDown = true;
		UnityEngine.Input.mousePosition = new UnityEngine.Vector3(0, y, 0);
		UnityEngine.FrameRunner.RunFrame();
	}

	// Which of the grounded characters a tap at y lifts; they have landed again when it returns.
	private static bool[] Lifted (float y, params UnityEngine.Transform[] characters)
	{
		// Lanes are read before the tap, so a character counts as lifted only if the tap frame
		// moved it above where it stood.
		float[] lanes = System.Array.ConvertAll(characters, c => c.position.y);
		Tap(y);
		bool[] lifted = new bool[characters.Length];
		for (int i = 0; i < characters.Length; i++)
			lifted[i] = characters[i].position.y > lanes[i];
		// Sixty frames, 1.2 s on the stub clock, let the jump finish before the next call.
		Frames(60);
		return lifted;
	}

	[Fact]
	public void TwoPlayerJump ()
	{
		UnityEngine.Transform top = Character<player1Move_2>(3), bottom = Character<player2Move_2>(0);
		// Two frames run before any tap. The first sends Start, and the stub controller fixes its
		// floor at the y of the first Move it gets.
		Frames(2);
		Assert.Equal(new[] { true, false }, Lifted(700, top, bottom));
		Assert.Equal(new[] { false, true }, Lifted(200, top, bottom));
		Assert.Equal(new[] { false, false }, Lifted(450, top, bottom));
		// A tap in the air starts no new jump: the rise goes on slowing.
		Tap(700);
		float firstRise = top.position.y - 3;
		Tap(700);
		Assert.InRange(top.position.y - 3 - firstRise, 0, firstRise - 0.01f);
		Frames(60);
		// The stub controller clamps to its recorded floor, so the landing is exactly at the lane,
		// not just near it.
		Assert.Equal(3f, top.position.y);
		Assert.True(top.GetComponent<UnityEngine.CharacterController>().isGrounded);
	}

	[Fact]
	public void ThreePlayerJump ()
	{
		UnityEngine.Transform[] characters = { Character<player1Move_3>(6), Character<player2Move_3>(3), Character<player3Move_3>(0) };
		Frames(2);
		Assert.Equal(new[] { true, false, false }, Lifted(800, characters));
		Assert.Equal(new[] { false, true, false }, Lifted(450, characters));
		Assert.Equal(new[] { false, false, true }, Lifted(100, characters));
		Assert.Equal(new[] { false, true, false }, Lifted(600, characters));
		Assert.Equal(new[] { false, false, false }, Lifted(300, characters));
	}

	[Fact]
	public void JumpEffects ()
	{
		UnityEngine.Transform character = Character<player2Move_3>(3);
		Frames(2);
		Tap(450);
		UnityEngine.GameObject particle = Assert.Single(UnityEngine.FrameRunner.scene, o => o.name == "particleJump(Clone)");
		// The particle is expected 0.25 below the lane-3 character, already on the tap frame.
		Assert.Equal(new UnityEngine.Vector3(0, 2.75f, 0), particle.transform.position);
		UnityEngine.AudioSource source = character.GetComponent<UnityEngine.AudioSource>();
		Assert.Same(soundJump, source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void JumpEffectsMuted ()
	{
		// This is set before the character exists, so the script finds it however early it reads
		// PlayerPrefs.
		UnityEngine.PlayerPrefs.SetInt("Muted_Sound", 1);
		UnityEngine.Transform character = Character<player1Move_2>(3);
		Frames(2);
		Tap(700);
		// The jump still happens; only its sound is left out.
		Assert.True(character.position.y > 3);
		Assert.False(character.GetComponent<UnityEngine.AudioSource>().isPlaying);
	}

	private static void AssertBackButton<T> () where T : UnityEngine.MonoBehaviour, new()
	{
		// Each call needs a fresh scene, and the constructor gives one only once per test.
		UnityEngine.FrameRunner.Reset();
		UnityEngine.Application.loadedLevelName = "MiniGame5_HardScene";
		Character<T>(0);
		UnityEngine.Input.keyDown = UnityEngine.KeyCode.Escape;
		// One frame suffices: Start and Update run in it, and RunFrame switches to the level
		// requested by LoadLevel at the end of that same frame.
		UnityEngine.FrameRunner.RunFrame();
		Assert.Equal("MiniGame5_mainMenu", UnityEngine.Application.loadedLevelName);
	}

	[Fact]
	public void BackButton ()
	{
		AssertBackButton<player1Move_2>();
		AssertBackButton<player2Move_2>();
		AssertBackButton<player1Move_3>();
		AssertBackButton<player2Move_3>();
		AssertBackButton<player3Move_3>();
	}

	// 17 physics steps keep each score clear of a whole number.
	[Theory]
	[InlineData("MiniGame5_Scene", 0.1f, "Score : 1")]
	[InlineData("MiniGame5_HardScene", 0.2f, "Score : 3")]
	[InlineData("MiniGame5_ExpertScene", 0.3f, "Score : 5")]
	public void Score (string level, float step, string shown)
	{
		UnityEngine.Application.loadedLevelName = level;
		ScoreUpdater updater = Scorer();
		Frames(17);
		// The three cases give 17·0.1 = 1.7 shown as 1, 17·0.2 = 3.4 shown as 3, and 17·0.3 = 5.1
		// shown as 5. The shown score drops the fraction.
		Assert.Equal(17 * step, updater.score, 3);
		Assert.Equal(shown, updater.scoreText.text);
	}

	[Fact]
	public void Obstacles ()
	{
		UnityEngine.Sprite ground = new UnityEngine.Sprite(), air = new UnityEngine.Sprite();
		RandomSpritePicker picker = new UnityEngine.GameObject("picker").AddComponent<RandomSpritePicker>();
		picker.spriteRandomGround = new[] { ground };
		// The air array is empty and spriteCurrentAir is set beforehand, so the air hurdle is
		// expected to take that preset sprite.
		picker.spriteRandomAir = new UnityEngine.Sprite[0];
		picker.spriteCurrentAir = air;
		hurdlesScript groundHurdle = Hurdle(0.9f, 2), airHurdle = Hurdle(0.9f, 5, true);
		Frames(1);
		// Speed 10 moves a hurdle 0.2 in the 0.02 s frame: 0.9 − 0.2 = 0.7.
		Assert.Equal(0.7f, groundHurdle.transform.position.x, 4);
		Frames(23);
		// Up to 0.46 s the picker has picked nothing.
		Assert.Null(picker.spriteCurrentGround);
		// It picks at 0.5 s; at the 30th step the hurdles pass x = -5 (-5.1) and come back at 60.
		Frames(5);
		Assert.Equal(-4.9f, groundHurdle.transform.position.x, 4);
		Frames(1);
		// The hurdle is back at x 60 with y and z kept, and it now shows the single ground sprite.
		Assert.Equal(new UnityEngine.Vector3(60, 2, 1), groundHurdle.transform.position);
		Assert.Same(ground, groundHurdle.GetComponent<UnityEngine.SpriteRenderer>().sprite);
		Assert.Same(air, airHurdle.GetComponent<UnityEngine.SpriteRenderer>().sprite);
	}

	[Theory]
	[InlineData("MiniGame5_HardScene")]
	[InlineData("MiniGame5_ExpertScene")]
	public void ObstaclesFasterInHardAndExpert (string level)
	{
		UnityEngine.Application.loadedLevelName = level;
		hurdlesScript hurdle = Hurdle(0.9f, 2);
		Frames(1);
		// Here the hurdle moves 0.9 − 0.66 = 0.24 a frame, which is 1.2 times the plain level's
		// 0.2.
		Assert.Equal(0.66f, hurdle.transform.position.x, 4);
	}

	[Fact]
	public void Death ()
	{
		ScoreUpdater updater = Scorer();
		UnityEngine.GameObject character = new UnityEngine.GameObject("character");
		character.tag = "Player";
		// z = 1 is the hurdles' z, so the stub's unit trigger boxes can meet.
		character.transform.position = new UnityEngine.Vector3(0, 0, 1);
		character.AddComponent<UnityEngine.CharacterController>();
		// The bystander meets the second hurdle in the same frame but has no Player tag. The test
		// expects it to stay and only one death particle to appear.
		UnityEngine.GameObject bystander = new UnityEngine.GameObject("bystander");
		bystander.transform.position = new UnityEngine.Vector3(0, 3, 1);
		bystander.AddComponent<UnityEngine.CharacterController>();
		UnityEngine.Transform particleDeath = new UnityEngine.GameObject("particleDeath").transform;
		Hurdle(2.1f, 0).particleDeath = particleDeath;
		Hurdle(2.1f, 3).particleDeath = particleDeath;
		// The hurdles reach x = 0.9 at the 6th step.
		Frames(6);
		Assert.DoesNotContain(character, UnityEngine.FrameRunner.scene);
		UnityEngine.GameObject particle = Assert.Single(UnityEngine.FrameRunner.scene, o => o.name == "particleDeath(Clone)");
		// The death particle is expected where the character stood.
		Assert.Equal(new UnityEngine.Vector3(0, 0, 1), particle.transform.position);
		Assert.Contains(bystander, UnityEngine.FrameRunner.scene);
		Frames(24);
		Assert.Equal("MiniGame5_Scene", UnityEngine.Application.loadedLevelName);
		// The game-over load lands in the 31st or 32nd frame: the level is unchanged after 30
		// frames and changed after 32.
		Frames(2);
		Assert.Equal("MiniGame5_GameOver", UnityEngine.Application.loadedLevelName);
		// The Score test shows 0.1 added per frame on this level. Thirty to 32 frames give 3.0 to
		// 3.2, and the whole part of that is 3 in both the stored and the live score.
		Assert.Equal(3, UnityEngine.PlayerPrefs.GetInt("score"));
		Assert.Equal(3, (int)updater.score);
	}

	[Fact]
	public void GameOver ()
	{
		UnityEngine.Application.loadedLevelName = "MiniGame5_GameOver";
		UnityEngine.PlayerPrefs.SetInt("score", 42);
		UnityEngine.GameObject label = new UnityEngine.GameObject("label");
		label.tag = "score";
		UnityEngine.GUIText text = label.AddComponent<UnityEngine.GUIText>();
		new UnityEngine.GameObject("camera").AddComponent<camScript>();
		UnityEngine.Input.mouseDown = true;
		// A press alone keeps the game-over level. Only the release frame loads the menu.
		UnityEngine.FrameRunner.RunFrame();
		Assert.Equal("Score : 42", text.text);
		Assert.Equal(UnityEngine.Color.black, text.color);
		Assert.Equal(43, text.fontSize);
		Assert.Equal(UnityEngine.FontStyle.Bold, text.fontStyle);
		Assert.Equal(UnityEngine.TextAlignment.Center, text.alignment);
		Assert.Equal("MiniGame5_GameOver", UnityEngine.Application.loadedLevelName);
		UnityEngine.Input.mouseUp = true;
		UnityEngine.FrameRunner.RunFrame();
		Assert.Equal("MiniGame5_mainMenu", UnityEngine.Application.loadedLevelName);
	}

	[Fact]
	public void MenuAnimation ()
	{
		UnityEngine.GameObject menu = new UnityEngine.GameObject("menu");
		UnityEngine.Material material = menu.AddComponent<UnityEngine.Renderer>().material;
		menu.AddComponent<playerAnimationMainMenu>();
		// The 51st frame runs at Time.time 1.0.
		Frames(51);
		// An x offset of 3/9 with a scale of 1/9 selects the fourth of nine texture columns at t =
		// 1.0.
		Assert.Equal(3f / 9, material.mainTextureOffset.x, 5);
		Assert.Equal(-1f, material.mainTextureOffset.y, 5);
		Assert.Equal(1f / 9, material.mainTextureScale.x, 5);
		Assert.Equal(1f, material.mainTextureScale.y, 5);
	}
}
