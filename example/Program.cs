// Plays the engine's part: builds one scene in code as the editor would, runs frames on the stand-in,
// sends the collisions, triggers, touches and clicks of a player, and prints what each script did.
using System.Collections;
using System.Linq;
using UnityEngine;

// Reset empties the static scene, coroutine queue and clock, so the frames below start at time 0
// on an 800x600 screen.
Engine.Reset();
// The GameObject constructor registers the object in Engine.objects. The initializer sets the tag
// before AddComponent, so the component sees the right tag from the start.
T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();
// Bare marker objects that carry nothing but a position, used as targets and spawn points.
GameObject Spot(string name, float x, float y, float z) { var o = new GameObject(name); o.transform.position = new Vector3(x, y, z); return o; }
void Say(string text) => Engine.Print(text);

// Menu
var globe = Add<menudunya>("globe");
var sun = Add<menugunes>("sun");
var startButton = Add<menu>("start button");
var buttonTexture = startButton.gameObject.AddComponent<GUITexture>();
// The names printed after OnMouseExit and OnMouseDown show which of these two entries the menu
// script puts on the GUITexture.
startButton.next = new[] { new Texture { name = "start-normal" }, new Texture { name = "start-pressed" } };

// Level
var ball = Add<Collider>("ball", "Player");
var ballBody = ball.gameObject.AddComponent<Rigidbody>();
var ballTilt = ball.gameObject.AddComponent<tilt>();
ball.gameObject.AddComponent<css>();
ball.gameObject.AddComponent<resetAndFinishScript>();
ball.gameObject.AddComponent<AudioSource>();
var cameraRig = Add<kameraTakip>("camera rig");
Spot("sagok", 3, 1, 2);
Add<SagokPositioner>("positioner");
// These four are kept together only to print each one's y angle after one second.
var spinners = new Component[] { Add<SpinObject>("spin"), Add<donencift>("donencift"), Add<donenplatform>("donenplatform"), Add<hareketliplatform>("hareketliplatform") };
var propeller = Add<donenpervane>("propeller").gameObject.AddComponent<Rigidbody>();
var bigBall = Add<buyuktop>("big ball").gameObject.AddComponent<Rigidbody>();
var mover = Add<PingPongMover>("mover");
mover.OriginSpot = Spot("origin", 0, 0, 0).transform;
mover.DestinationSpot = Spot("destination", 3, 0, 0).transform;
// The freezer's constraints are printed after the first frame and again after half a second, to
// show the release.
var freezer = Add<RigidbodyFreezeDelay>("freezer").gameObject.AddComponent<Rigidbody>();

// Hazards and pickups
var burst = Add<ParticleSystem>("burst");
var bomb = Add<bomba>("bomb"); bomb.patlama = burst;
var bomb2 = Add<bomba>("bomb2"); bomb2.patlama = burst;
var star = Add<yildiz>("star"); star.puanpartic = Add<ParticleSystem>("sparkle");
var jumpPad = Add<jumpplatform>("jump platform");
var quake = Add<spawnscript>("quake");
quake.SpawnObject = new GameObject("rock");
(quake.SpawnPoint, quake.SpawnPoint1, quake.SpawnPoint2, quake.SpawnPoint3) = (Spot("spawn0", -3, 5, 0), Spot("spawn1", -1, 5, 0), Spot("spawn2", 1, 5, 0), Spot("spawn3", 3, 5, 0));
quake.cam = Add<Camera>("main camera");
quake.deprem = new AudioClip { name = "deprem" };
quake.gameObject.AddComponent<AudioSource>();
var shaker = Add<CameraShaker>("shaker");
shaker.cam = Add<Camera>("second camera");
var waiter = Add<bekleme>("waiter");

// First frame: Start runs, the device is tilted.
Input.acceleration = new Vector3(0.3f, 0.1f, -0.5f);
// On this first frame every behaviour gets Start once, before any FixedUpdate or Update.
Engine.Frame();
// The stub's AddForce adds force × 0.02 to velocity, so multiplying by 1 / 0.02 = 50 recovers the
// force that was applied.
Say($"css: acceleration {Input.acceleration} pushed the ball with force {ballBody.velocity * (1 / Time.fixedDeltaTime)}");
Say($"SagokPositioner: sagok at {GameObject.Find("sagok").transform.position}; RigidbodyFreezeDelay: {freezer.constraints}");

// The jump control, before and after the ball lands.
ballTilt.Jump();
var airborne = ballBody.velocity.y;
ball.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("ground") });
ballTilt.Jump();
Say($"tilt: velocity y {airborne} after Jump in the air, {ballBody.velocity.y} after Jump on landing");

// Touches, hits and triggers
startButton.gameObject.SendMessage("OnMouseExit");
var hoverOff = buttonTexture.texture.name;
startButton.gameObject.SendMessage("OnMouseDown");
Say($"menu: shows {hoverOff} on exit, {buttonTexture.texture.name} on press");
bomb.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = ball });
Say($"bomba: hit by the Player, burst playing {burst.isPlaying}");
// A jup-tagged hit also bursts, and per the tests it removes the bomb 0.2 s later, which the print
// after half a second shows.
bomb2.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("jup rock", "jup") });
star.gameObject.SendMessage("OnTriggerEnter", ball);
Say($"yildiz: Player entered, particles playing {star.puanpartic.isPlaying}");
jumpPad.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("jumper", "jump") });
// Only the spawncollider tag starts the falling-rock wave; a Player-tagged trigger does nothing.
quake.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("quake trigger", "spawncollider"));
shaker.StartCoroutine(shaker.CameraShake());
// Yielding the handle makes the frame loop hold this routine until bekle's handle is done, so the
// message appears about 5 s later.
IEnumerator AwaitBekle()
{
	yield return waiter.StartCoroutine(waiter.bekle());
	Say("bekleme: bekle is over");
}
waiter.StartCoroutine(AwaitBekle());

// The rig is turned to 45 degrees so that kameraTakip's undoing of the rotation shows in the
// print.
cameraRig.transform.eulerAngles = new Vector3(0, 45, 0);
// This is 25 frames, ending at 0.52 s.
Engine.Run(0.5f);
Say($"kameraTakip: rotation {cameraRig.transform.eulerAngles}; bomb2 there {GameObject.Find("bomb2") != null}; quake trigger there {GameObject.Find("quake trigger") != null}; RigidbodyFreezeDelay: {freezer.constraints}");
// This is 24 more frames. Together with the first frame and the 25 above, that makes 50 frames and
// 1.0 s.
Engine.Run(0.48f);
Say($"after 1 s: {string.Join(", ", spinners.Select(s => $"{s.GetType().Name} y {s.transform.eulerAngles.y:0.#}"))}");
Say($"after 50 frames: menudunya y {globe.transform.eulerAngles.y:0.#}, menugunes y {sun.transform.eulerAngles.y:0.#}, yildiz z {star.transform.eulerAngles.z:0.#}");
Say($"donenpervane angular velocity {propeller.angularVelocity}, buyuktop velocity {bigBall.velocity}");
// Samples every 1.5 s (75 frames), eight times, covering 12 s of ping-pong, shaking and rock
// spawns.
for (int i = 0; i < 8; i++)
{
	Say($"PingPongMover at {mover.transform.position}, shaker camera x {shaker.cam.transform.localPosition.x:0.###}, rocks {Engine.objects.Count(o => o.name == "rock(Clone)")}");
	Engine.Run(1.5f);
}
// Ten more seconds (500 frames) lets both camera shakes finish before their final x is printed.
Engine.Run(10);
Say($"camera x after the shakes: shaker {shaker.cam.transform.localPosition.x}, quake {quake.cam.transform.localPosition.x}");
Say($"spawnscript: rocks at {string.Join(", ", Engine.objects.Where(o => o.name == "rock(Clone)").Select(o => o.transform.position))}");

// The fall
Application.loadedLevel = 1;
ball.transform.position = new Vector3(0, -30, 0);
Engine.Frame();
Say($"resetAndFinishScript: loaded level {Application.loadedLevel}, timeScale {Time.timeScale}");
// Moving the ball back keeps later frames from finding it below -25 again.
ball.transform.position = Vector3.zero;

// Screens drawn on a 1600x1200 device: the jump button and the effects demo.
Screen.width = 1600; Screen.height = 1200;
// 1600 / 800 and 1200 / 600 give a GUI scale of (2, 2, 1).
ressize.AutoResize(800, 600);
Say($"ressize: GUI matrix scale {GUI.matrix.lossyScale}");
Add<jump>("jump button").GuiTexture = new Texture2D { name = "jump-button" };
var demo = Add<SampleSceneGUI>("demo");
// GetField without binding flags finds only public fields, so each effect0N field must be public
// for this to work.
for (int i = 1; i <= 6; i++) typeof(SampleSceneGUI).GetField($"effect0{i}").SetValue(demo, new GameObject($"effect0{i}"));
// A hover-only frame: the pointer is over a button but there is no click.
Input.pointer = new Vector2(75, 45);
Engine.Frame();
Input.pointer = new Vector2(45, 45);
// Frame clears the click flag at its end, so this click counts for exactly one frame.
Input.click = true;
Engine.Frame();
// Per the tests, the effect02 clone appears at height 0.1.
Say($"SampleSceneGUI: clicked, effect02(Clone) at {GameObject.Find("effect02(Clone)").transform.position}");
