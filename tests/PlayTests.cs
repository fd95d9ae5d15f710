/*
 * Checks play in a freshly built scene by sending Scene.Do commands and reading the status line
 * they return, along with object transforms, captured console output and the interstitial counter.
 * The scenes cover starting a level, the wheel's changing spin, shooting dots from the stack onto
 * the wheel, clearing a level, and ad frequency. ClearLevel from the base class clicks Play and
 * taps three times, which empties the starting stack of three dots.
 */
using System;
using System.Linq;
using UnityEngine;
using GoogleMobileAds.Api;
using Xunit;

public class PlayTests : SceneTests {
	/// <summary>
	/// Runs a single frame and returns how far the wheel turned in that frame, in degrees, rounded
	/// to two decimals so tests can compare it exactly.
	/// </summary>
	static float Turn(){
		float before = DotRotator.Instance.transform.eulerAngles.z;
		Engine.Frame();
		// Taking the sine and scaling back to degrees undoes wrap-around: going from 359 to 0.5
		// gives a raw -358.5, but sin(-358.5°) equals sin(1.5°), so the result is 1.5.
		return (float)Math.Round(Mathf.Sin((DotRotator.Instance.transform.eulerAngles.z - before) * Mathf.Deg2Rad) / Mathf.Deg2Rad, 2);
	}

	[Fact]
	public void PlayStartsTheLevel(){
		Assert.StartsWith("state=GamePlay level=0 angle=91.5 wheel=4 stack=3 arrows=3 ", Scene.Do("click Play"));
		// The four starting dots sit on radius 1.2 at 0, 90, 180 and 270 degrees in the wheel's
		// local space.
		for (int i = 0; i < 4; i++) {
			Vector3 local = DotRotator.Instance.listRotatingDot[i].transform.localPosition;
			Assert.Equal(1.2f * Mathf.Cos(i * 90f * Mathf.Deg2Rad), local.x, 3);
			Assert.Equal(1.2f * Mathf.Sin(i * 90f * Mathf.Deg2Rad), local.y, 3);
		}
		Assert.True(CurveArch.Instance.gameObjectInStrachedCondition.activeSelf);
	}

	[Fact]
	public void TheWheelFlipsItsDirectionAndSwitchesItsSpeed(){
		Scene.Do("click Play");
		// After half a second the wheel turns +1.5 per frame. A second later the direction has
		// flipped, and a second after that the speed has doubled.
		Engine.Run(0.5f);
		Assert.Equal(1.5f, Turn());
		Engine.Run(1f);
		Assert.Equal(-1.5f, Turn());
		Engine.Run(1f);
		Assert.Equal(-3f, Turn());
	}

	[Fact]
	public void ATapShootsTheTopDotOntoTheWheel(){
		Scene.Do("click Play");
		string status = Scene.Do("tap");
		Assert.StartsWith("state=GamePlay level=0 ", status);
		Assert.Contains(" wheel=5 stack=2 arrows=2 ", status);
		Assert.Contains("AudioSource.Play Arrow_Push", console.ToString());
		GameObject dot = DotRotator.Instance.listRotatingDot.Last();
		Assert.Same(DotRotator.Instance.transform, dot.transform.parent);
		// The shot dot becomes a child of the wheel at the same 1.2 radius as the starting dots.
		Assert.Equal(1.2f, Math.Sqrt(dot.transform.localPosition.x * dot.transform.localPosition.x + dot.transform.localPosition.y * dot.transform.localPosition.y), 3);
	}

	[Fact]
	public void TheStackKeepsItsGapsAsADotJoinsTheWheel(){
		Scene.Do("click Play");
		Scene.Do("tap");
		float[] heights = DotStack.Instance.listDotStack.Select(d => d.transform.position.y).ToArray();
		Assert.Equal(0.5f, heights[0] - heights[1], 3);
		// The two remaining dots keep a 0.5 spacing, and the top one sits at 2 - 1.2 - 0.5 = 0.3.
		Assert.Equal(2f - 1.2f - 0.5f, heights[0], 3);
	}

	[Fact]
	public void TwoFingersDoNothingAndSpaceShoots(){
		Scene.Do("click Play");
		Assert.Contains("wheel=4 stack=3 arrows=3 ", Scene.Do("tap 2"));
		Assert.Contains("wheel=5 stack=2 arrows=2 ", Scene.Do("space"));
	}

	[Fact]
	public void PlacingTheLastDotClearsTheLevel(){
		string status = ClearLevel();
		Assert.StartsWith("state=None level=0 ", status);
		// All three taps leave 4 + 3 = 7 dots on the wheel and none in the stack.
		Assert.Contains(" wheel=7 stack=0 arrows= crossed=1 ", status);
		Assert.Equal(RotatorEffect.Instance.levelClearColor, DotRotator.Instance.rendererRotator.material.color);
	}

	[Fact]
	public void LevelsCrossedNeverFalls(){
		LevelLockManager.instance.setNumberOfLevelsCrossed(5);
		Assert.Contains(" crossed=5 ", ClearLevel());
	}

	[Fact]
	public void EveryFourthClearShowsAnInterstitialUnlessAdsAreRemoved(){
		// The counter is static and carries over between tests, so the checks are made relative to
		// its starting value.
		int shown = InterstitialAd.shown;
		for (int i = 0; i < 3; i++) {
			ClearLevel();
		}
		Assert.Equal(shown, InterstitialAd.shown);
		ClearLevel();
		Assert.Equal(shown + 1, InterstitialAd.shown);
		PlayerPrefs.SetInt("RemoveAds", 1);
		for (int i = 0; i < 4; i++) {
			ClearLevel();
		}
		Assert.Equal(shown + 1, InterstitialAd.shown);
	}
}
