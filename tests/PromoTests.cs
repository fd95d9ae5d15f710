/*
 * Checks the cross-promotion and more-apps panels, which are filled from the promo server that the
 * base class reaches through the HTTP proxy. The tests read which panels appear in the status's
 * shown list, the texts filled from the fetched data, and the OpenURL lines that button clicks log
 * to the console. Tests wait one second for the fetch, or set reachability to none and rebuild the
 * scene to show that nothing is requested.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PromoTests : SceneTests {
	[Fact]
	public void PromotionsAppearOncePlayIsNotRunning(){
		Assert.DoesNotContain("PromoImage", Scene.Do("click Play"));
		Scene.Do("tap");
		Scene.Do("tap");
		// Only the third tap, which clears the level, adds the promo image, main ad and dialog box
		// to the shown list.
		Assert.EndsWith("shown=Play,Leaderboard,MenuPanel,Levels,PromoImage,MainAd,DialogBox", Scene.Do("tap"));
		CrossPromo promo = CrossPromo._instance;
		Assert.Equal(new[] { "New game", "Star Hop", "Get it", "Later" }, new[] { promo.titleText.text, promo.appName.text, promo.okButtonText.text, promo.cancelButtonText.text });
	}

	[Fact]
	public void PromotionClicksOpenTheirLinks(){
		// The one-second wait lets the promo data arrive before any clicks.
		Scene.Do("wait 1");
		Scene.Do("click PromoImage");
		Scene.Do("click MainAd");
		Scene.Do("click Download");
		Assert.DoesNotContain("MainAd", Scene.Do("click CloseMainAd"));
		Assert.DoesNotContain("DialogBox", Scene.Do("click Cancel"));
		Scene.Do("click PromoImage");
		string[] opened = console.ToString().Split('\n').Where(l => l.StartsWith("OpenURL")).ToArray();
		// Only the text from "apps/" onward is compared, so the host part is ignored. The expected
		// sequence implies that the first PromoImage click logs no URL and only the last one opens
		// the promo link.
		Assert.Equal(new[] { "apps/mainad", "apps/dialog", "apps/promo" }, opened.Select(l => l.Substring(l.LastIndexOf("apps/")).Trim()));
	}

	[Fact]
	public void NothingIsFetchedWithoutTheNet(){
		Application.internetReachability = NetworkReachability.NotReachable;
		// The scene is rebuilt so that start-up sees the unreachable network.
		Restart();
		Assert.EndsWith("shown=Play,Leaderboard,MenuPanel,Levels", Scene.Do("wait 1"));
		Assert.DoesNotContain("app_url", console.ToString());
	}

	[Fact]
	public void MoreAppsListsTheOtherAppsAndOpensTheirLinks(){
		Assert.EndsWith(",MoreApps", Scene.Do("wait 1"));
		Transform grid = MoreApps._instance.moreAppsGrid.transform;
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, Engine.Objects.Where(go => go.transform.parent == grid).Select(go => go.name));
		string[] labels = Engine.Objects.Select(go => go.GetComponent<UILabel>()).Where(l => l != null && l.text != null).Select(l => l.text).ToArray();
		// The grid holds six entries, but eleven labels start with "App ", and the game's own
		// title is left out.
		Assert.Equal(11, labels.Count(l => l.StartsWith("App ")));
		Assert.DoesNotContain("Dot Wheel", labels);
		// The first click leaves the panel closed; a click opens it only after the main ad is
		// closed.
		Assert.DoesNotContain("MoreAppsPanel", Scene.Do("click MoreApps"));
		Scene.Do("click CloseMainAd");
		Assert.Contains("MoreAppsPanel", Scene.Do("click MoreApps"));
		// These paths name buttons inside the grid and featured lists; they log links ending in
		// app12 and featured2.
		Scene.Do("click 6/1/Install");
		Scene.Do("click Featured/2");
		Assert.DoesNotContain("MoreAppsPanel", Scene.Do("click CloseMoreApps"));
		Assert.Contains("OpenURL http://promo.example/apps/app12\n", console.ToString());
		Assert.Contains("OpenURL http://promo.example/apps/featured2\n", console.ToString());
	}
}
