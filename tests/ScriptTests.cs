/*
 * Checks each game script against the UnityEngine stubs one behaviour at a time. Each test builds
 * objects with the Add and At helpers, drives time with Engine.Frame, Run or RunTo, and sends
 * collisions, triggers and mouse events through SendMessage. It then asserts on transforms,
 * rigidbodies, level loads and printed GUI calls. Because the scene, clock and input are static,
 * the constructor resets them and parallel test runs are turned off.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this clears the objects, coroutines, time,
	/// screen and input left by the previous test.
	/// </summary>
	public ScriptTests() => Engine.Reset();

	static T Add<T>(string name = "object", string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();
	static Collision HitBy(string tag) => new Collision { collider = Add<Collider>("other", tag) };
	static GameObject At(string name, float x, float y = 0, float z = 0) { var o = new GameObject(name); o.transform.position = new Vector3(x, y, z); return o; }
	static int Count(string name) => Engine.objects.Count(o => o.name == name);
	/// <summary>
	/// Run rounds the gap to whole 0.02 s frames. For example, RunTo(1) after one frame runs
	/// round(0.98 / 0.02) = 49 frames and ends at 1.0. A target at or behind Time.time runs
	/// nothing.
	/// </summary>
	static void RunTo(float time) => Engine.Run(time - Time.time);

	/// <summary>
	/// The routine is wrapped in an outer coroutine that yields the inner routine's handle. Frame
	/// does not resume a routine waiting on an unfinished Coroutine, so finished turns true only on
	/// the first frame after the inner routine ends.
	/// </summary>
	static Func<bool> Awaited(MonoBehaviour owner, IEnumerator routine)
	{
		var finished = false;
		IEnumerator Await() { yield return owner.StartCoroutine(routine); finished = true; }
		owner.StartCoroutine(Await());
		return () => finished;
	}

	static string Printed(Action act)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		// Console output is restored in finally, so an act that throws cannot leave later output
		// captured.
		try { act(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void SpinnersTurnAtTheirRates()
	{
		var spinners = new Component[] { Add<SpinObject>(), Add<donencift>(), Add<donenplatform>(), Add<hareketliplatform>() };
		var perFrame = new Component[] { Add<menudunya>(), Add<menugunes>(), Add<yildiz>() };
		Engine.Frame();
		// 358.5 is a turn of -1.5 wrapped into the 0–360 range.
		Assert.Equal(new[] { new Vector3(0, 2, 0), new Vector3(0, 358.5f, 0), new Vector3(0, 0, 0.5f) }, perFrame.Select(p => p.transform.eulerAngles));
		RunTo(1);
		// This is 50 frames in all. Rounding to two places absorbs the float error of adding the
		// same step 50 times.
		Assert.Equal(new[] { 70f, 62f, 45f, 250f }, spinners.Select(s => MathF.Round(s.transform.eulerAngles.y, 2)));
	}

	[Fact]
	public void PingPongMoverGoesWaitsAndComesBack()
	{
		var mover = Add<PingPongMover>();
		mover.OriginSpot = At("origin", 0).transform;
		mover.DestinationSpot = At("destination", 3).transform;
		Engine.Frame();
		// At a steady 0.15 per frame, the 3-unit trip would take 20 frames (0.4 s), so the check
		// at 0.5 s tests arrival.
		Assert.Equal(0.15f, mover.transform.position.x, 0.0001f);
		// The mover should reach x 3 by 0.5 s, still wait there at 3.3 s, be back at 0 by 3.8 s
		// and be out at 3 again by 4.5 s.
		foreach (var (time, x) in new[] { (0.5f, 3f), (3.3f, 3f), (3.8f, 0f), (4.5f, 3f) })
		{
			RunTo(time);
			Assert.Equal(new Vector3(x, 0, 0), mover.transform.position);
		}
	}

	[Fact]
	public void CameraShakeSwingsLocalXAndReturns()
	{
		var cam = Add<Camera>();
		cam.transform.localPosition = new Vector3(1, 2, 3);
		var shaker = Add<CameraShaker>();
		shaker.cam = cam;
		var finished = Awaited(shaker, shaker.CameraShake());
		var swings = new float[2];
		// The 20 s limit stops the loop if the shake never finishes.
		while (!finished() && Time.time < 20)
		{
			Engine.Frame();
			// The swings are split at 0.15 s. Bucket 0 keeps the early peak and bucket 1 the
			// later, smaller peak.
			var late = Time.time > 0.15f ? 1 : 0;
			swings[late] = Math.Max(swings[late], Math.Abs(cam.transform.localPosition.x - 1));
		}
		Assert.InRange(swings[0], 0.7f, 0.8f);
		Assert.InRange(swings[1], 0.3f, 0.4f);
		Assert.InRange(Time.time, 1.3f, 1.5f);
		Assert.Equal(new Vector3(1, 2, 3), cam.transform.localPosition);
		Assert.True(finished());
	}

	[Fact]
	public void RigidbodyFreezeDelayReleasesAfterHalfASecond()
	{
		var body = Add<RigidbodyFreezeDelay>().gameObject.AddComponent<Rigidbody>();
		RunTo(0.5f);
		// Checks at 0.5 s and then 0.54 s, two frames apart, bracket the moment the position
		// freeze is released.
		Assert.Equal(RigidbodyConstraints.FreezePosition, body.constraints);
		RunTo(0.54f);
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
	}

	[Fact]
	public void SagokPositionerMovesSagokToX()
	{
		var sagok = At("sagok", 3, 1, 2);
		Add<SagokPositioner>();
		Engine.Frame();
		// Only x changes; y 1 and z 2 are kept.
		Assert.Equal(new Vector3(0.9f, 1, 2), sagok.transform.position);
	}

	[Fact]
	public void SampleSceneGUISpawnsClickedEffectAndShowsHoveredTooltip()
	{
		var demo = Add<SampleSceneGUI>();
		for (int i = 1; i <= 6; i++) typeof(SampleSceneGUI).GetField($"effect0{i}").SetValue(demo, new GameObject($"effect0{i}"));
		Input.pointer = new Vector2(75, 45);
		// With no click, the frame's printed output must still contain this label line.
		Assert.Contains("GUI.Label (10, 570, 300, 25) \"FT ImpactEffect Volume01 --- HitEffect01\"", Printed(Engine.Frame));
		var heights = new[] { 0f, 0.1f, 1.5f, 0f, 1.5f, 1f };
		for (int i = 0; i < 6; i++)
		{
			// The clicks land at x = 15, 45, …, 165 with y 45. The click flag is set again each
			// time because Frame clears it.
			Input.pointer = new Vector2(15 + 30 * i, 45);
			Input.click = true;
			Engine.Frame();
			Assert.Equal(new Vector3(0, heights[i], 0), GameObject.Find($"effect0{i + 1}(Clone)").transform.position);
		}
		var before = Engine.objects.Count;
		// No click target is expected at x 300, so the object count must not change.
		Input.pointer = new Vector2(300, 45);
		Input.click = true;
		Engine.Frame();
		Assert.Equal(before, Engine.objects.Count);
	}

	[Fact]
	public void BombaBurstsForPlayerAndJupOnly()
	{
		var bombs = new[] { Add<bomba>("player bomb"), Add<bomba>("jup bomb"), Add<bomba>("other bomb") };
		foreach (var bomb in bombs) bomb.patlama = Add<ParticleSystem>();
		bombs[0].gameObject.SendMessage("OnCollisionEnter", HitBy("Player"));
		bombs[1].gameObject.SendMessage("OnCollisionEnter", HitBy("jup"));
		bombs[2].gameObject.SendMessage("OnCollisionEnter", HitBy("Untagged"));
		Assert.Equal(new[] { true, true, false }, bombs.Select(b => b.patlama.isPlaying));
		// The jup bomb is still there at 0.18 s and gone at 0.2 s. The bomb hit by the Player
		// stays.
		RunTo(0.18f);
		Assert.NotNull(GameObject.Find("jup bomb"));
		RunTo(0.2f);
		Assert.Null(GameObject.Find("jup bomb"));
		Assert.NotNull(GameObject.Find("player bomb"));
	}

	[Fact]
	public void BuyuktopAndDonenpervaneSpeedUp()
	{
		var ball = Add<buyuktop>().gameObject.AddComponent<Rigidbody>();
		var propeller = Add<donenpervane>().gameObject.AddComponent<Rigidbody>();
		// Two frames give 0.04 s of push. The expected -0.052 equals a z force of -1.3 and 0.036
		// equals a y torque of 0.9, if each is applied once per frame.
		Engine.Run(0.04f);
		Assert.Equal(new Vector3(0, 0, -0.052f), ball.velocity);
		Assert.Equal(new Vector3(0, 0.036f, 0), propeller.angularVelocity);
	}

	[Fact]
	public void CssPushesWithTheTilt()
	{
		var body = Add<css>().gameObject.AddComponent<Rigidbody>();
		Input.acceleration = new Vector3(0.3f, 0.1f, -0.5f);
		Engine.Frame();
		// AddForce adds force × 0.02, so the expected force is (1.5, 0, 2.5).
		Assert.Equal(new Vector3(1.5f, 0, 2.5f) * Time.fixedDeltaTime, body.velocity);
	}

	[Fact]
	public void JumpButtonIsScaledToTheScreen()
	{
		Add<jump>().GuiTexture = new Texture2D { name = "jump" };
		Screen.width = 1600;
		Screen.height = 1200;
		// The expected rect starts at 1200 / 1600 = 3/4 of the width and 720 / 1200 = 3/5 of the
		// height.
		Assert.Contains("GUI.DrawTexture (1200, 720, 220, 260) jump", Printed(Engine.Frame));
	}

	[Fact]
	public void JumpplatformLoadsFirstLevelOnJumpTag()
	{
		var platform = Add<jumpplatform>();
		platform.gameObject.SendMessage("OnCollisionEnter", HitBy("Player"));
		// A Player-tagged hit must load nothing; only the jump tag loads level 0.
		Assert.Empty(Application.loads);
		platform.gameObject.SendMessage("OnCollisionEnter", HitBy("jump"));
		Assert.Equal(new object[] { 0 }, Application.loads);
	}

	[Fact]
	public void KameraTakipUndoesRotation()
	{
		var follower = Add<kameraTakip>();
		follower.transform.Rotate(10, 20, 30);
		Engine.Frame();
		Assert.Equal(Vector3.zero, follower.transform.eulerAngles);
	}

	[Fact]
	public void MenuSwapsTexturesAndLoadsBall()
	{
		var button = Add<menu>();
		var shown = button.gameObject.AddComponent<GUITexture>();
		button.next = new[] { new Texture(), new Texture() };
		button.gameObject.SendMessage("OnMouseExit");
		Assert.Same(button.next[0], shown.texture);
		Assert.Empty(Application.loads);
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Same(button.next[1], shown.texture);
		Assert.Equal(new object[] { "ball" }, Application.loads);
	}

	[Fact]
	public void FallBelowMinus25ReloadsLevel()
	{
		var ball = Add<resetAndFinishScript>();
		Application.loadedLevel = 2;
		// Level 2 and a timeScale of 0 are set first, so both the reload and the reset of
		// timeScale to 1 can be seen. At -24 the ball is above the -25 line; at -26 it is below.
		Time.timeScale = 0;
		ball.transform.position = new Vector3(0, -24, 0);
		Engine.Frame();
		Assert.Empty(Application.loads);
		Assert.Equal(0, Time.timeScale);
		ball.transform.position = new Vector3(0, -26, 0);
		Engine.Frame();
		Assert.Equal(new object[] { 2 }, Application.loads);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RessizeScalesGuiMatrixToScreen()
	{
		Screen.width = 1600;
		Screen.height = 1200;
		ressize.AutoResize(800, 600);
		// 1600 / 800 = 2 and 1200 / 600 = 2; z stays 1.
		Assert.Equal(new Vector3(2, 2, 1), GUI.matrix.lossyScale);
	}

	[Fact]
	public void SpawnscriptWaveSpawnsFourThenShakesAndSounds()
	{
		var quake = Add<spawnscript>();
		quake.SpawnObject = new GameObject("rock");
		var points = new[] { -3f, -1f, 1f, 3f }.Select(x => At("point", x, 5)).ToArray();
		(quake.SpawnPoint, quake.SpawnPoint1, quake.SpawnPoint2, quake.SpawnPoint3) = (points[0], points[1], points[2], points[3]);
		quake.cam = Add<Camera>();
		quake.deprem = new AudioClip();
		var speaker = quake.gameObject.AddComponent<AudioSource>();
		quake.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("trigger", "Player"));
		Engine.Frame();
		Assert.Equal(0, Count("rock(Clone)"));
		quake.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("wave trigger", "spawncollider"));
		// Rocks appear about 1.5 s apart: the first by 0.18 s, the second at 1.52 s and the third
		// at 3.02 s. The trigger object is gone from 0.2 s on.
		foreach (var (time, rocks) in new[] { (0.18f, 1), (0.24f, 1), (1.5f, 1), (1.52f, 2), (3f, 2), (3.02f, 3), (4.5f, 3) })
		{
			RunTo(time);
			Assert.Equal(rocks, Count("rock(Clone)"));
			Assert.Equal(time < 0.2f, GameObject.Find("wave trigger") != null);
		}
		Assert.Null(speaker.played);
		// The frame after 4.5 s brings the fourth rock and the sound. The rocks must sit on the
		// four spawn points in order.
		Engine.Frame();
		Assert.Equal(points.Select(p => p.transform.position), Engine.objects.Where(o => o.name == "rock(Clone)").Select(o => o.transform.position));
		Assert.Same(quake.deprem, speaker.played);
		Engine.Frame();
		// The camera's x should be off zero one frame later and back at 0 by 6 s.
		Assert.NotEqual(0f, quake.cam.transform.localPosition.x);
		RunTo(6);
		Assert.Equal(0f, quake.cam.transform.localPosition.x);
	}

	[Fact]
	public void TiltJumpsOncePerLanding()
	{
		var ball = Add<tilt>();
		var body = ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.SendMessage("OnCollisionEnter", HitBy("Untagged"));
		// The Untagged hit counts as landing, so the first Jump adds 700 × 0.02 to y. The second
		// Jump, in the air, adds nothing; after another landing the total reaches 1400 × 0.02.
		ball.Jump();
		Assert.Equal(new Vector3(0, 700, 0) * Time.fixedDeltaTime, body.velocity);
		Assert.False(ball.touchGround);
		ball.Jump();
		Assert.Equal(new Vector3(0, 700, 0) * Time.fixedDeltaTime, body.velocity);
		ball.gameObject.SendMessage("OnCollisionEnter", HitBy("Untagged"));
		ball.Jump();
		Assert.Equal(new Vector3(0, 1400, 0) * Time.fixedDeltaTime, body.velocity);
	}

	[Fact]
	public void YildizPlaysForPlayerOnly()
	{
		var stars = new[] { Add<yildiz>(), Add<yildiz>() };
		foreach (var star in stars) star.puanpartic = Add<ParticleSystem>();
		stars[0].gameObject.SendMessage("OnTriggerEnter", Add<Collider>("ball", "Player"));
		stars[1].gameObject.SendMessage("OnTriggerEnter", Add<Collider>("rock", "Untagged"));
		Assert.Equal(new[] { true, false }, stars.Select(s => s.puanpartic.isPlaying));
	}

	[Fact]
	public void BeklemeWaitsFiveSeconds()
	{
		var waiter = Add<bekleme>();
		var finished = Awaited(waiter, waiter.bekle());
		// 4.98 s is 249 frames. The next frame, at 5.0 s, ends bekle, and the wrapper sees that at
		// once.
		RunTo(4.98f);
		Assert.False(finished());
		Engine.Frame();
		Assert.True(finished());
	}
}
