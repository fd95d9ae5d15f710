/*
 * Checks the fade, the leaderboard, notification cancelling and ads start-up by counting lines in
 * the captured console. That output is kept across a Restart, so the counts add up over the whole
 * test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests : SceneTests {
	int Said(string text){
		// The text is escaped, so dots and other regex characters match literally.
		return Regex.Matches(console.ToString(), Regex.Escape(text)).Count;
	}

	[Fact]
	public void FadingShowsThePanelAlone(){
		string status = Scene.Do("click Levels");
		Assert.Contains(",LevelsPanel,", status);
		Assert.DoesNotContain("MenuPanel", status);
		Assert.False(FadeManager.Instance.gameObject.activeSelf);
		Assert.True(FadeManager.Instance.imageBlack.color.a <= 0f);
	}

	[Fact]
	public void TheLeaderboardSignsInOncePostsAndShows(){
		// With three levels crossed, the reported score is 2.
		LevelLockManager.instance.setNumberOfLevelsCrossed(3);
		GooglePlayServicesManager._instance.leaderboard = "levels";
		// Both clicks post and show the score, but sign-in happens only once.
		Scene.Do("click Leaderboard");
		Scene.Do("click Leaderboard");
		Assert.Equal(1, Said("Social: signed in"));
		Assert.Equal(2, Said("Social.ReportScore 2 levels"));
		Assert.Equal(2, Said("Leaderboard levels: 2"));
	}

	[Fact]
	public void ResumingCancelsTheNotifications(){
		Scene.Do("pause");
		Assert.Equal(0, Said("EtceteraAndroid.cancel"));
		Scene.Do("resume");
		Assert.Equal(1, Said("EtceteraAndroid.cancelNotification 0"));
		Assert.Equal(1, Said("EtceteraAndroid.cancelAllNotifications"));
	}

	[Fact]
	public void AdsStartWhereThePlatformIsSupported(){
		// The base constructor has already started the scene once. Turning off platform support
		// and restarting adds the warning but no second initialization.
		Assert.Equal(1, Said("Advertisement.Initialize YOUR_ADS_GAME_ID"));
		Advertisement.isSupported = false;
		Restart();
		Assert.Equal(1, Said("Advertisement.Initialize"));
		Assert.Equal(1, Said("Platform not supported"));
	}
}
