/*
 * Uses the Store.paid flag to decide the purchase outcome. Unpaid leaves RA at 0 and a banner
 * created in Game. Paid stores 12 under RA, and then no banner, interstitial or "[ads]" line
 * appears.
 */
using Xunit;

/// <summary>RemoveAds buys the remove-ads product from the store; once paid, no ad loads or shows.</summary>
public class RemoveAdsTests : GameTest {

	[Fact]
	public void Unpaid_LeavesTheAds(){
		Launch();
		Play("click OnClicks.RemoveAds");
		Assert.Contains("[store] remove_ads: not paid", output.ToString());
		Assert.Equal(0, Saved("RA"));

		Play("click OnClicks.StartGame");
		Assert.NotNull(AdsManager.instance.bannerView);
	}

	[Fact]
	public void Paid_RemovesEveryAdFromTheNextScene(){
		Launch();
		Store.paid = true;
		Play("click OnClicks.RemoveAds");
		Assert.Equal(12, Saved("RA"));
		// Marks the output length so only lines printed after the purchase are searched.
		int paidAt = output.ToString().Length;

		Play("click OnClicks.StartGame");
		for (int death = 1; death <= 3; death++) {
			Crash();
			Assert.Null(AdsManager.instance.bannerView);
			Assert.Null(AdsManager.instance.interstitial);
			Play("click OnClicks.reStartGame");
		}
		Assert.DoesNotContain("[ads]", output.ToString().Substring(paidAt));
	}
}
