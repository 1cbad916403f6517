/*
 * Builds single level pieces, starts each one through its tap action or a trigger message, and
 * checks the result after set frame counts. The pieces are breaking blocks, the fan, the cross,
 * traps, the sorter, the spawner, launcher and teleport barrels, the pulley plates, the saw and
 * the bonus. The helpers give each piece the child names its checks read, such as Model, Out and
 * PorteDroite. Triggers are fired with SendMessage, not by physics, and Host.Run then advances
 * frames so timed steps finish. Results come from positions, velocities, Code counters, destroyed
 * objects and clones named after their prefabs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The pieces of a level, each run from its start to its result.
public class PiecesTests : Scene
{
	public PiecesTests () { LevelInPlay (); }

	/// <summary>
	/// Spawns a ball from the named acorn prefab at a point, with no rotation.
	/// </summary>
	GameObject Ball (Vector3 at, string prefab = "Acorn")
	{
		return (GameObject)Object.Instantiate (AcornPrefab (prefab), at, Quaternion.identity);
	}

	[Fact]
	public void BreakingABlockThrowsFiveDebrisAndFreesTheHand ()
	{
		// The 2 by 1 by 1 block is the Hand's pointed object when it is tapped.
		GameObject block = Tappable ("Block", ActionOnClick.ActionType.Destroy, 1, 1, typeof (BoxCollider));
		block.GetComponent<BoxCollider> ().size = new Vector3 (2, 1, 1);
		Manager.GetComponent<Hand> ().PointedObject = block;
		Host.Run (1);
		block.GetComponent<ActionOnClick> ().Action ();
		Host.Run (1);

		// Breaking destroys the block, clears the pointed object and throws five debris named
		// Debris1 to Debris4 on layer 12, each half the block's size with mass 1, along with one
		// sound and one particle.
		Assert.True (block == null);
		Assert.Null (Manager.GetComponent<Hand> ().PointedObject);
		GameObject[] debris = ((GameObject[])Object.FindObjectsOfType (typeof (GameObject))).Where (g => g.name.StartsWith ("Debris")).ToArray ();
		Assert.Equal (5, debris.Length);
		foreach (GameObject d in debris) {
			Assert.Matches ("^Debris[1-4]\\(Clone\\)$", d.name);
			Assert.Equal (12, d.layer);
			Assert.Equal (new Vector3 (1, 0.5f, 0.5f), d.transform.localScale);
			Near (1, d.rigidbody.mass);
		}
		Assert.Single (Named ("Audio: BlockSound0"));
		Assert.Single (Named ("BlockParticle0(Clone)"));
	}

	[Fact]
	public void DismantlingThrowsOneDebrisPerModel ()
	{
		GameObject block = Tappable ("Block", ActionOnClick.ActionType.Destroy, 1, 2, typeof (BoxCollider));
		block.GetComponent<ActionOnClick> ().Destroytype = ActionOnClick.DestroyType.Dementelement;
		// The second plank is deeper in the block.
		foreach (float x in new[] { -1f, 1f }) {
			GameObject model = Child (x < 0 ? block : Child (block, "Frame"), "Plank");
			model.tag = "Model";
			model.transform.localPosition = new Vector3 (x, 0, 0);
			model.transform.localScale = new Vector3 (0.5f, 1, 1);
		}
		Host.Run (1);
		// Dismantling throws one debris per Model child, including the one nested under Frame, at
		// about each model's x of -1 and 1, with mass 0.125 each.
		block.GetComponent<ActionOnClick> ().Action ();
		Host.Run (1);

		GameObject[] debris = Named ("Debris(Clone)");
		Assert.Equal (2, debris.Length);
		Near (-1, debris.Min (d => d.transform.position.x), 0.2f);
		Near (1, debris.Max (d => d.transform.position.x), 0.2f);
		Assert.All (debris, d => Near (0.125f, d.rigidbody.mass));
	}

	GameObject Fan ()
	{
		// The fan is turned 90 degrees about z; its trigger pushes with Force 0.5, and its Blades
		// are a gravity-free body tagged Model.
		GameObject fan = Tappable ("Fan", ActionOnClick.ActionType.ActivateFan, 2, 1);
		fan.transform.rotation = Quaternion.Euler (0, 0, 90);
		GameObject trigger = Child (fan, "FanTrigger", typeof (BoxCollider), typeof (AcornFan));
		trigger.GetComponent<AcornFan> ().Force = 0.5f;
		GameObject blades = Child (fan, "Blades", typeof (Rigidbody));
		blades.tag = "Model";
		blades.rigidbody.useGravity = false;
		return fan;
	}

	[Fact]
	public void AFanPushesBallsAlongItsUpAxisAndForgetsThemWhenOff ()
	{
		GameObject fan = Fan ();
		AcornFan air = fan.transform.FindChild ("FanTrigger").GetComponent<AcornFan> ();
		GameObject ball = Ball (Vector3.zero);
		ball.rigidbody.useGravity = false;
		Host.Run (1);
		// Switching on sets On, starts the air particles and, within a frame, spins the blades at
		// about 20.
		fan.GetComponent<ActionOnClick> ().Action ();
		Assert.True (air.On);
		Assert.True (fan.GetComponent<ActionOnClick> ().ParticleAir.GetComponent<ParticleSystem> ().IsAlive (true));
		Host.Run (1);
		Near (20, fan.transform.FindChild ("Blades").rigidbody.angularVelocity.magnitude, 0.5f);

		// Entering the trigger removes the ball's y speed, turning (0, -3, 4) into (0, 0, 4); the
		// next frame adds 0.5 along -x.
		ball.rigidbody.velocity = new Vector3 (0, -3, 4);
		air.gameObject.SendMessage ("OnTriggerEnter", ball.collider);
		Assert.Equal (new Vector3 (0, 0, 4), ball.rigidbody.velocity);
		Host.Run (1);
		// The fan is turned a quarter about z: its up axis points along -x.
		Near (-0.5f, ball.rigidbody.velocity.x);
		Near (4, ball.rigidbody.velocity.z);

		// Off, the fan gives its balls a last push in its step, then forgets them.
		fan.GetComponent<ActionOnClick> ().Action ();
		// One frame after switching off, the air particles have stopped and Balls is empty; the
		// frame after, x reads -1, the earlier -0.5 plus one more push of 0.5.
		Host.Run (1);
		Assert.Empty (air.Balls);
		Assert.False (fan.GetComponent<ActionOnClick> ().ParticleAir.GetComponent<ParticleSystem> ().IsAlive (true));
		Host.Run (1);
		Near (-1, ball.rigidbody.velocity.x);
	}

	[Fact]
	public void ATapReversesTheWoodCross ()
	{
		GameObject cross = Tappable ("Cross", ActionOnClick.ActionType.WoodCross, 2, 1, typeof (WoodCross));
		// At speed 45, 50 frames turn the cross 45 degrees, 0.9 per frame; reversed, 25 frames
		// take back half of that, to 22.5.
		cross.GetComponent<WoodCross> ().speed = 45;
		Host.Run (50);
		Near (45, cross.transform.eulerAngles.z, 0.1f);
		cross.GetComponent<ActionOnClick> ().Action ();
		Assert.Equal (-1, cross.GetComponent<WoodCross> ().Way);
		Host.Run (25);
		Near (22.5f, cross.transform.eulerAngles.z, 0.1f);
	}

	GameObject Trap (GameObject parent)
	{
		// Builds a trap with Translation 0.5 and two leaf children, either on its own or under a
		// parent as TrapOneSlap.
		GameObject trap = parent == null ? Make ("Trap", typeof (Trap)) : Child (parent, "TrapOneSlap", typeof (Trap));
		trap.GetComponent<Trap> ().Translation = 0.5f;
		Child (trap, "PorteDroite");
		Child (trap, "PorteGauche");
		return trap;
	}

	[Fact]
	public void ATapOpensTheTrapAndItsLeavesSwingOpen ()
	{
		GameObject trap = Trap (null);
		ActionOnClick action = trap.AddComponent<ActionOnClick> ();
		action.Type = ActionOnClick.ActionType.Trap;
		action.Sounds.AddRange (new[] { Clip ("Close"), Clip ("Open") });
		action.Particles.Add (Particle ("Dust"));
		Host.Run (1);
		// Opening plays the second sound, Open.
		action.Action ();
		Assert.Single (Named ("Audio: Open"));
		Host.Run (100);

		// After 100 frames the trap is open with one dust cloud: the right leaf has turned to 270
		// and risen 0.5, and the left leaf has turned to 90.
		Assert.True (trap.GetComponent<Trap> ().Open);
		Assert.Single (Named ("Dust(Clone)"));
		Near (270, trap.transform.FindChild ("PorteDroite").localRotation.eulerAngles.z, 0.1f);
		Near (90, trap.transform.FindChild ("PorteGauche").localRotation.eulerAngles.z, 0.1f);
		Near (0.5f, trap.transform.FindChild ("PorteDroite").localPosition.y);

		// Tapping again closes the trap: the right leaf returns to y 0, and no second dust cloud
		// appears.
		action.Action ();
		Host.Run (100);
		Near (0, trap.transform.FindChild ("PorteDroite").localPosition.y);
		Assert.Single (Named ("Dust(Clone)"));
	}

	[Fact]
	public void TrapInChildrenTogglesEverySlab ()
	{
		GameObject group = Tappable ("Traps", ActionOnClick.ActionType.TrapInChildren, 2, 1);
		GameObject first = Trap (group), second = Trap (group);
		second.GetComponent<Trap> ().Open = true;
		Host.Run (1);
		// One tap flips each child trap, so the closed one opens and the open one closes; the
		// group plays one particle and one sound.
		group.GetComponent<ActionOnClick> ().Action ();

		Assert.True (first.GetComponent<Trap> ().Open);
		Assert.False (second.GetComponent<Trap> ().Open);
		Assert.Single (Named ("TrapsParticle0(Clone)"));
		Assert.Single (Named ("Audio: TrapsSound0"));
	}

	GameObject Sorter ()
	{
		// The sorter takes three ball prefabs in slot order; its three exits sit at x 0, 1 and 2
		// and its three arrow children at x 3, 4 and 5, all at y -2.
		GameObject sorter = Tappable ("Sorter", ActionOnClick.ActionType.SorterSwitch, 1, 3, typeof (AcornSorter));
		AcornSorter sort = sorter.GetComponent<AcornSorter> ();
		sort.FirstGameObject = AcornPrefab ("Red");
		sort.SecondGameObject = AcornPrefab ("Blue");
		sort.ThirdGameObject = AcornPrefab ("Yellow");
		sort.SortTime = 0.5f;
		sort.Force = 5;
		sort.speed = 0.3f;
		sort.Particles.Add (Particle ());
		sort.Sounds.AddRange (new[] { Clip ("Turn"), Clip ("Shoot") });
		string[] names = { "FirstOut", "SecondOut", "ThirdOut", "VignetteFleche_Rouge", "VignetteFleche_Bleu", "VignetteFleche_Jaune" };
		for (int i = 0; i < names.Length; i++) Child (sorter, names [i]).transform.localPosition = new Vector3 (i, -2, 0);
		GameObject model = Child (sorter, "Model");
		model.tag = "Model";
		Child (model, "Trieur_Sortie", typeof (Animation));
		Child (sorter, "Trigger", typeof (BoxCollider), typeof (TriggerSort));
		return sorter;
	}

	[Fact]
	public void TheSorterFiresABallOutOfItsTypesExit ()
	{
		GameObject sorter = Sorter ();
		GameObject ball = Ball (Vector3.zero, "Blue");
		Host.Run (1);
		// A Blue ball matches the second slot: within 20 frames the model turns to 270 while the
		// ball waits in Balls; 7 frames later it leaves SecondOut at (1, -2), moving faster than 4
		// toward -x, and the exit animation plays Shoot.
		sorter.transform.FindChild ("Trigger").gameObject.SendMessage ("OnTriggerEnter", ball.collider);
		Host.Run (20);
		Near (270, sorter.transform.FindChild ("Model").localRotation.eulerAngles.z, 0.5f);
		Assert.Contains (ball, sorter.GetComponent<AcornSorter> ().Balls);
		Host.Run (7);

		Assert.Empty (sorter.GetComponent<AcornSorter> ().Balls);
		Near (1, ball.transform.position.x, 0.11f);
		Near (-2, ball.transform.position.y, 0.1f);
		Assert.True (ball.rigidbody.velocity.x < -4);
		Assert.Equal ("Shoot", sorter.transform.FindChild ("Model").FindChild ("Trieur_Sortie").GetComponent<Animation> ().playing);
	}

	[Fact]
	public void ASwitchTapRotatesTheTypesAndArrows ()
	{
		GameObject sorter = Sorter ();
		AcornSorter sort = sorter.GetComponent<AcornSorter> ();
		GameObject red = sort.FirstGameObject, blue = sort.SecondGameObject, yellow = sort.ThirdGameObject;
		Host.Run (1);
		// A switch tap shifts the types one slot left, with the first going last, and each arrow
		// moves to its type's new slot: blue to 3, yellow to 4, red to 5.
		sorter.GetComponent<ActionOnClick> ().Action ();

		Assert.Equal (new[] { blue, yellow, red }, new[] { sort.FirstGameObject, sort.SecondGameObject, sort.ThirdGameObject });
		Assert.Equal (4, sorter.transform.FindChild ("VignetteFleche_Jaune").localPosition.x);
		Assert.Equal (3, sorter.transform.FindChild ("VignetteFleche_Bleu").localPosition.x);
		Assert.Equal (5, sorter.transform.FindChild ("VignetteFleche_Rouge").localPosition.x);
	}

	[Fact]
	public void TheSpawnerHoldsItsBlocksThenReleasesThem ()
	{
		GameObject prefab = AcornPrefab ();
		prefab.AddComponent<GrowingSphereCollider> ();
		BlockSpawner spawner = Make ("Spawner", typeof (BlockSpawner)).GetComponent<BlockSpawner> ();
		spawner.Block = prefab;
		spawner.Nb = 3;
		spawner.MaxDrag = 50;
		spawner.TimeBeforeDragToZero = 0.5f;
		spawner.SpeedDiminutionFactor = 2;
		// Two frames spawn three acorns with ids 0 to 2, counted both as checkable and as the
		// level's acorns, held on layer 14 with no gravity and drag 50.
		Host.Run (2);

		GameObject[] acorns = Named ("Acorn(Clone)");
		Assert.Equal (new[] { 0, 1, 2 }, acorns.Select (a => a.GetComponent<Acorn> ().Id));
		Assert.Equal (3, Code.AcornPotentiallyCheckable);
		Assert.Equal (3, Code.NbAcorn);
		Assert.All (acorns, a => Assert.Equal (14, a.layer));
		Assert.All (acorns, a => Assert.False (a.rigidbody.useGravity));
		Assert.All (acorns, a => Assert.Equal (50, a.rigidbody.drag));
		// Thirty frames later gravity is on, drag is 0 and every acorn is falling.
		Host.Run (30);
		Assert.All (acorns, a => Assert.True (a.rigidbody.useGravity));
		Assert.All (acorns, a => Assert.Equal (0, a.rigidbody.drag));
		Assert.All (acorns, a => Assert.True (a.rigidbody.velocity.y < 0));
	}

	/// <summary>
	/// A barrel turned by yaw about y, with an animated Model child and an Out point one unit along
	/// its local z, so at yaw 90 Out lies at +x.
	/// </summary>
	GameObject Barrel (string name, Vector3 at, float yaw)
	{
		GameObject barrel = Make (name);
		barrel.tag = "Tonneau";
		barrel.transform.position = at;
		barrel.transform.rotation = Quaternion.Euler (0, yaw, 0);
		Child (barrel, "Model", typeof (Animation)).tag = "Model";
		Child (barrel, "Out").transform.localPosition = new Vector3 (0, 0, 1);
		return barrel;
	}

	[Fact]
	public void TheLauncherFiresItsAcornsThenBreaks ()
	{
		GameObject launcher = Barrel ("Launcher", Vector3.zero, 90);
		SpawnZone zone = Child (launcher, "SpawnZone", typeof (BoxCollider), typeof (SpawnZone)).GetComponent<SpawnZone> ();
		zone.Nb = 2;
		zone.SpawnSpeed = 0.1f;
		zone.Force = 10;
		zone.Acorn = AcornPrefab ();
		zone.Particles.AddRange (new[] { Particle ("Puff"), Particle ("Blast") });
		zone.Sounds.Add (Clip ("Pop"));
		// One frame in, both acorns already count as checkable before either appears.
		Host.Run (1);
		Assert.Equal (2, Code.AcornPotentiallyCheckable);
		// Seven frames later one acorn has left along +x faster than 9; five more frames release
		// the second and break the launcher into six layer 12 objects and one Blast.
		Host.Run (7);

		GameObject[] acorns = Named ("Acorn(Clone)");
		Assert.Single (acorns);
		Assert.True (acorns [0].rigidbody.velocity.x > 9);
		Assert.True (launcher);
		Host.Run (5);
		Assert.Equal (2, Named ("Acorn(Clone)").Length);
		Assert.True (launcher == null);
		Assert.Equal (6, ((GameObject[])Object.FindObjectsOfType (typeof (GameObject))).Count (g => g.layer == 12));
		Assert.Single (Named ("Blast(Clone)"));
	}

	[Fact]
	public void ABarrelTeleportsABallToItsPairAndBreaksWhenSpent ()
	{
		// The entry faces +z, and the exit at (10, 0, 0), turned 90, has its Out at (11, 0, 0).
		GameObject entry = Barrel ("Entry", Vector3.zero, 0), exit = Barrel ("Exit", new Vector3 (10, 0, 0), 90);
		TeleportZone zoneIn = Child (entry, "TeleportZone", typeof (BoxCollider), typeof (TeleportZone)).GetComponent<TeleportZone> ();
		TeleportZone zoneOut = Child (exit, "TeleportZone", typeof (BoxCollider), typeof (TeleportZone)).GetComponent<TeleportZone> ();
		zoneIn.Id = zoneOut.Id = 1;
		zoneIn.Life = 1;
		zoneOut.Out = true;
		zoneOut.Force = 8;
		zoneIn.Particles.AddRange (new[] { Particle ("Ding"), Particle ("Blast") });
		zoneIn.Sounds.Add (Clip ("Whoosh"));
		GameObject ball = Ball (Vector3.zero);
		Host.Run (1);
		// The first frame pairs the zones by Id, so the exit barrel becomes the entry's
		// TonneauOut.
		Assert.Equal (exit, zoneIn.TonneauOut);
		// Entering puts the ball at the exit's Out with a speed of 8 along the exit's forward, and
		// only the entry model plays Eat.
		zoneIn.gameObject.SendMessage ("OnTriggerEnter", ball.collider);

		Assert.Equal (new Vector3 (11, 0, 0), ball.transform.position);
		Assert.Equal (new Vector3 (8, 0, 0), ball.rigidbody.velocity);
		Assert.Equal ("Eat", entry.transform.FindChild ("Model").GetComponent<Animation> ().playing);
		Assert.Equal ("", exit.transform.FindChild ("Model").GetComponent<Animation> ().playing);
		// That one pass spends the entry's Life of 1, so the next frame breaks it into six layer
		// 12 debris.
		Host.Run (1);
		Assert.True (entry == null, "a spent barrel breaks");
		Assert.Equal (6, ((GameObject[])Object.FindObjectsOfType (typeof (GameObject))).Count (g => g.layer == 12 && g.name.StartsWith ("Debris")));

		// Once its exit has broken too, a barrel of the same Id fires out of itself.
		GameObject other = Barrel ("Other", new Vector3 (0, 0, 10), 0);
		TeleportZone zoneOther = Child (other, "TeleportZone", typeof (BoxCollider), typeof (TeleportZone)).GetComponent<TeleportZone> ();
		zoneOther.Id = 1;
		zoneOut.Life = 1;
		zoneOther.Particles.Add (Particle ("Ding"));
		zoneOut.Particles.AddRange (zoneIn.Particles);
		zoneOther.Sounds.Add (Clip ("Whoosh"));
		zoneOut.Sounds.Add (Clip ("Whoosh"));
		Host.Run (1);
		// Sending the ball through the old exit spends its Life of 1 and breaks it, after which
		// Other fires the ball from its own Out at (0, 0, 11).
		zoneOut.gameObject.SendMessage ("OnTriggerEnter", ball.collider);
		Host.Run (1);
		Assert.True (exit == null);
		zoneOther.gameObject.SendMessage ("OnTriggerEnter", ball.collider);
		Assert.Equal (new Vector3 (0, 0, 11), ball.transform.position);
	}

	[Fact]
	public void TheHeavierPlateSinksWithThePulleySoundAndStopsWithAThud ()
	{
		// Each side has a pivot at x -2 or 2 and a trigger plate 6 units below it, with one child
		// under each plate.
		GameObject pulley = Make ("Pulley", typeof (PolleyMoves));
		pulley.GetComponent<PolleyMoves> ().Sounds.AddRange (new[] { Clip ("Pulley"), Clip ("Thud") });
		pulley.GetComponent<PolleyMoves> ().Particles.Add (Particle ("Dust"));
		foreach (string side in new[] { "A", "B" }) {
			float x = side == "A" ? -2 : 2;
			Child (pulley, "Pivot" + side).transform.localPosition = new Vector3 (x, 0, 0);
			GameObject plate = Child (pulley, "Plateau" + side, typeof (BoxCollider), typeof (WeightCounter));
			plate.GetComponent<BoxCollider> ().isTrigger = true;
			plate.transform.localPosition = new Vector3 (x, -6, 0);
			Child (plate, "Rodin" + side);
		}
		Transform plateA = pulley.transform.FindChild ("PlateauA"), plateB = pulley.transform.FindChild ("PlateauB");
		GameObject rock = Make ("Rock", typeof (BoxCollider));
		rock.tag = "Rock";
		GameObject ball = Ball (Vector3.zero);
		Host.Run (1);
		// The Rock-tagged object weighs 10 on plate A, and the ball weighs 1 on plate B.
		plateA.gameObject.SendMessage ("OnTriggerEnter", rock.GetComponent<Collider> ());
		plateB.gameObject.SendMessage ("OnTriggerEnter", ball.collider);
		Host.Run (2);

		Assert.Equal (10, plateA.GetComponent<WeightCounter> ().TotalWeight);
		Assert.Equal (1, plateB.GetComponent<WeightCounter> ().TotalWeight);
		// The heavier plate sinks and the other rises while a looping pulley sound plays.
		Assert.True (plateA.position.y < -6 && plateB.position.y > -6);
		Assert.True (GameObject.Find ("Audio: Pulley").GetComponent<AudioSource> ().loop);
		// Twenty frames later the loop has stopped, a thud and one dust cloud have played, and B
		// sits near -5 with A at -12 minus B's height, so the two heights keep their starting sum
		// of -12.
		Host.Run (20);
		Assert.Null (GameObject.Find ("Audio: Pulley"));
		Assert.NotNull (GameObject.Find ("Audio: Thud"));
		Assert.Single (Named ("Dust(Clone)"));
		Near (-5, plateB.localPosition.y, 0.21f);
		Near (-12 - plateB.localPosition.y, plateA.localPosition.y, 0.01f);
	}

	[Fact]
	public void ASawSendsTheAcornAwayInDebris ()
	{
		GameObject saw = Make ("Saw", typeof (Saw));
		saw.GetComponent<Saw> ().Sounds.AddRange (new[] { Clip ("Cut"), Clip ("Crunch") });
		saw.GetComponent<Saw> ().Particles.Add (Particle ("Chips"));
		GameObject blade = Child (saw, "Blade", typeof (Rigidbody));
		blade.tag = "Model";
		blade.rigidbody.useGravity = false;
		GameObject ball = Ball (new Vector3 (1, 1, 0));
		Host.Run (1);
		// The blade spins at 10 about z.
		Near (10, blade.rigidbody.angularVelocity.z, 0.1f);
		// The saw moves the ball to (0, 1000, 0), plays both sounds and leaves two debris scaled
		// 0.7.
		saw.SendMessage ("OnTriggerEnter", ball.collider);

		Assert.Equal (new Vector3 (0, 1000, 0), ball.transform.position);
		Assert.NotNull (GameObject.Find ("Audio: Cut"));
		Assert.NotNull (GameObject.Find ("Audio: Crunch"));
		GameObject[] debris = ((GameObject[])Object.FindObjectsOfType (typeof (GameObject))).Where (g => g.name.StartsWith ("Debris")).ToArray ();
		Assert.Equal (2, debris.Length);
		Assert.All (debris, d => Assert.Equal (new Vector3 (0.7f, 0.7f, 0.7f), d.transform.localScale));
	}

	[Fact]
	public void ABallBurstsTheBonus ()
	{
		GameObject bonus = Make ("Bonus", typeof (SphereCollider), typeof (Bonus));
		bonus.tag = "Bonus";
		bonus.GetComponent<Bonus> ().Particles.AddRange (new[] { Particle ("Glow"), Particle ("Burst") });
		bonus.GetComponent<Bonus> ().Sounds.Add (Clip ("Pling"));
		GameObject rock = Make ("Rock", typeof (BoxCollider));
		GameObject ball = Ball (Vector3.zero);
		Host.Run (1);
		GameObject glow = GameObject.Find ("Glow(Clone)");
		Assert.NotNull (glow);
		// A rock entering leaves the bonus in place; only a ball bursts it, removing it and its
		// Glow and playing Burst and Pling.
		bonus.SendMessage ("OnTriggerEnter", rock.collider);
		Host.Run (1);
		Assert.True (bonus);
		bonus.SendMessage ("OnTriggerEnter", ball.collider);
		Host.Run (1);

		Assert.True (bonus == null && glow == null);
		Assert.Single (Named ("Burst(Clone)"));
		Assert.NotNull (GameObject.Find ("Audio: Pling"));
	}
}
