/*
 * Tests each gameplay script alone in a scene built by hand: with buildScene cleared, LoadLevel
 * (1) only empties the object list, and the time scale, magnet flag and prefs file are reset. A
 * test adds objects and components directly, then Frames advances the engine, each frame being
 * 1/60 s at timeScale 1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, as in the engine.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScriptTests {
	public ScriptTests () {
		Engine.buildScene = null;
		Application.LoadLevel (1);
		Time.timeScale = 1;
		BallMovement.magneteffectenabled = false;
		File.Delete ("PlayerPrefs.txt");
	}

	static void Frames (int n) {
		for (int i = 0; i < n; i++) Engine.Frame ();
	}

	[Fact]
	public void PoolHandsOutFreeCopiesThenGrowsByOne () {
		ObjectPoolerScript pool = new GameObject ("pooler").AddComponent<ObjectPoolerScript> ();
		for (int k = 1; k <= 5; k++)
			typeof (ObjectPoolerScript).GetField ("pooledObjectType" + k).SetValue (pool, new GameObject ("prefab" + k));
		// One frame runs each component's Start before the pool is asked for anything.
		Frames (1);
		for (int k = 1; k <= 5; k++) {
			GameObject Get () { return (GameObject)typeof (ObjectPoolerScript).GetMethod ("GetPooledObjectType" + k).Invoke (pool, null); }
			int amount = (int)typeof (ObjectPoolerScript).GetField ("pooledAmountType" + k).GetValue (pool);
			HashSet<GameObject> taken = new HashSet<GameObject> ();
			for (int i = 0; i < amount; i++) {
				GameObject o = Get ();
				Assert.False (o.activeInHierarchy);
				Assert.Equal ("prefab" + k, o.name);
				// Activating a copy marks it taken, so each later call must return another; the
				// set's count proves they are distinct.
				o.SetActive (true);
				taken.Add (o);
			}
			Assert.Equal (amount, taken.Count);
			// With all copies active the pool grows by one object, which comes back already
			// active.
			GameObject grown = Get ();
			Assert.True (grown.activeInHierarchy);
			Assert.DoesNotContain (grown, taken);
			grown.SetActive (false);
			// Once deactivated, the grown object is free and is handed out again.
			Assert.Same (grown, Get ());
		}
		pool.willGrow = false;
		pool.GetPooledObjectType1 ().SetActive (true);
		// Without growth, and the one free copy taken, type 1 has nothing left and returns null.
		Assert.Null (pool.GetPooledObjectType1 ());
	}

	[Fact]
	public void CameraEasesAboveAndBehindTargetKeepingItsX () {
		GameObject ball = new GameObject ("Sphere"), cam = new GameObject ("Camera");
		ball.transform.position = new Vector3 (2, 1, 10);
		cam.transform.position = new Vector3 (5, 0, 0);
		cam.AddComponent<camFollow> ().target = ball.transform;
		Frames (1);
		Assert.InRange (cam.transform.position.y, 0.01f, 1);
		Frames (600);
		// After 600 frames, 10 s, the camera rests 7 above and 8 behind the ball, its own x of 5
		// kept and the ball unmoved.
		Assert.Equal ("(5, 8, 2)", cam.transform.position.ToString ());
		Assert.Equal ("(2, 1, 10)", ball.transform.position.ToString ());
	}

	[Fact]
	public void CoinSpinsOrFliesToSphereWithMagnet () {
		new GameObject ("Sphere");
		GameObject near = new GameObject ("coin"), far = new GameObject ("coin");
		near.transform.position = new Vector3 (0, 0, 5);
		far.transform.position = new Vector3 (0, 0, 9);
		near.AddComponent<coinrotation> ();
		far.AddComponent<coinrotation> ();
		Frames (2);
		// At timeScale 1 a coin turns 1.5 degrees a frame.
		Assert.Equal (3, near.transform.eulerAngles.z);
		Assert.Equal (5, near.transform.position.z);
		BallMovement.magneteffectenabled = true;
		Frames (3);
		Assert.Equal (3, near.transform.eulerAngles.z);
		// With the magnet on, the coin at z 5 stops turning and moves 2 toward the sphere in three
		// frames, while the one at z 9 keeps turning and stays put.
		Assert.Equal (3, near.transform.position.z, 3);
		Assert.Equal (7.5, far.transform.eulerAngles.z);
		Assert.Equal (9, far.transform.position.z);
		Frames (5);
		Assert.Equal (0, near.transform.position.z);
	}

	[Fact]
	public void GhumanaTurnsAboutZAndMagnetghumanaAboutY () {
		GameObject a = new GameObject ("a"), b = new GameObject ("b");
		a.AddComponent<ghumana> ();
		b.AddComponent<magnetghumana> ();
		Frames (2);
		Assert.Equal ("(0, 0, 3)", a.transform.eulerAngles.ToString ());
		Assert.Equal ("(0, 3, 0)", b.transform.eulerAngles.ToString ());
	}

	[Fact]
	public void MultiplierShowsTwoXAboutOneTimeInFive () {
		List<GameObject> shown = Enumerable.Range (0, 1000).Select (i => {
			GameObject x2 = new GameObject ("2x");
			x2.SetActive (false);
			new GameObject ("multiplier").AddComponent<multiplierscore> ().multiplier2x = x2;
			return x2;
		}).ToList ();
		Frames (1);
		// A one-in-five chance over 1000 tries gives about 200; the range leaves room for chance.
		Assert.InRange (shown.Count (o => o.activeSelf), 120, 280);
	}

	[Fact]
	public void TutorialShowsInstructionHalfASecondLaterUnlessPausedOrSeen () {
		tutorials t = new GameObject ("tutorials").AddComponent<tutorials> ();
		t.Instruction = new GameObject ("Instruction");
		t.Instruction.SetActive (false);
		Time.timeScale = 0;
		t.ChangeDirection ();
		// At timeScale 0 deltaTime is 0, so Time.time stands still and the half-second Invoke
		// cannot come due.
		Frames (100);
		Assert.False (t.Instruction.activeSelf);
		Time.timeScale = 1;
		Frames (29);
		Assert.False (t.Instruction.activeSelf);
		// 29 frames are 29/60 s, short of 0.5 s; 31 frames are past it.
		Frames (2);
		Assert.True (t.Instruction.activeSelf);
		Assert.Equal (0, Time.timeScale);
		t.Instruction.SetActive (false);
		Time.timeScale = 1;
		// A firsttime pref of 3 counts as seen, so a second of frames shows nothing.
		PlayerPrefs.SetInt ("firsttime", 3);
		t.ChangeDirection ();
		Frames (60);
		Assert.False (t.Instruction.activeSelf);
	}
}
