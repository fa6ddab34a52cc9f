/*
 * Exercises the "Start" menu scene through the GameTest harness. Each test launches from a save
 * file and clicks OnClicks or OnClicksShop handlers by name. It then checks Data fields,
 * PlayerPrefs, scene objects and console output. Tests that go on into the Game scene check what
 * carries over, such as sound state and the leaderboard record.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The menu scene "Start": launch, sound, shop, reset, leaderboard, contact, rating, play and the back button, and the rules they rest on.</summary>
public class MenuTests : GameTest {

	[Fact]
	public void Launch_LoadsTheSavedValuesAdsSignInAndSound(){
		// Saved keys load into Data, yet RewAdCount and rateCount must read 0 afterwards.
		// SoundOn=2 must start muted, with the sound-off button shown.
		Launch("BestScore=7 StarsCount=40 Player_Num=3 Plane3_isActive=37 RewAdCount=2 rateCount=3 SoundOn=2");

		Assert.Equal((7, 40, 3, 37), (data.bestScore, data.starsCount, data.player_num, data.plane3_isActive));
		Assert.Equal("Tap screen and hold to fly up. \n\nRelease to fly down.", data.Tap.text);
		// In the menu the banner is hidden, while an interstitial already exists.
		Assert.False(AdsManager.instance.bannerView.visible);
		Assert.NotNull(AdsManager.instance.interstitial);
		Assert.Equal((0, 0), (Saved("RewAdCount"), Saved("rateCount")));
		Assert.True(Social.localUser.authenticated);
		Assert.True(AudioListener.pause);
		Assert.True(FindObject<OnClicks>().soundOffBtn.activeSelf);
	}

	[Fact]
	public void MenuClouds_DriftLeftAndWrapFromTheLeftEdgeToTheRight(){
		Launch();
		CreateStart start = FindObject<CreateStart>();
		Vector3 first = start.cloud_1.transform.position;
		Vector3 second = start.cloud_2.transform.position;

		// After 61 seconds cloud_2 must sit 6 to 6.2 units left of where it began, while cloud_1
		// must have wrapped to x between 11.8 and 12 at its old height.
		Play("wait 61");

		Assert.InRange(start.cloud_2.transform.position.x, second.x - 6.2f, second.x - 6f);
		Assert.InRange(start.cloud_1.transform.position.x, 11.8f, 12);
		Assert.Equal(first.y, start.cloud_1.transform.position.y);
	}

	[Fact]
	public void RussianSystem_GetsRussianTexts(){
		// LANG is put back in finally, so a failed launch cannot leave the Russian locale set for
		// later tests.
		string language = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		try {
			Launch();
		} finally {
			Environment.SetEnvironmentVariable("LANG", language);
		}

		Assert.StartsWith("Нажмите на экран", data.Tap.text);
		Assert.Equal(("Да", "Позже", "Нет"), (data.RateItBtnYes.text, data.RateItBtnLater.text, data.RateItBtnNever.text));
	}

	[Fact]
	public void Sound_MutesAndUnmutesAndTheStateCarriesIntoTheGame(){
		Launch();
		// The SoundOn handler mutes and stores 2. Both the mute and the button states must carry
		// into the Game scene, where SoundOff unmutes, stores 1 and swaps the buttons back.
		Play("click OnClicks.SoundOn");
		Assert.True(AudioListener.pause);
		Assert.Equal(2, Saved("SoundOn"));

		Play("click OnClicks.StartGame");
		OnClicks clicks = FindObject<OnClicks>();
		Assert.True(AudioListener.pause);
		Assert.Equal((false, true), (clicks.soundOnBtn.activeSelf, clicks.soundOffBtn.activeSelf));

		Play("click OnClicks.SoundOff");
		Assert.False(AudioListener.pause);
		Assert.Equal(1, Saved("SoundOn"));
		Assert.Equal((true, false), (clicks.soundOnBtn.activeSelf, clicks.soundOffBtn.activeSelf));
	}

	[Fact]
	public void Shop_OpensBuysSelectsAndCloses(){
		// With 250 stars, plane 4 is priced at 400 and plane 1 starts selected. Buying plane 2
		// takes 100 (250 down to 150), stores 37 for it and selects it, and the selection marker
		// moves off plane 1.
		Launch("StarsCount=250");
		Play("click OnClicksShop.mOpenShop");
		CreateShop shop = FindObject<CreateShop>();
		Assert.Equal(("250", "400"), (shop.starsCount.text, shop.price4.text));
		Assert.True(shop.plane1.transform.Find("btn_item_selected").gameObject.activeSelf);

		Play("click OnClicksShop.mBuyPlane 2");
		Assert.Equal((150, 37, 2), (Saved("StarsCount"), Saved("Plane2_isActive"), Saved("Player_Num")));
		Assert.False(shop.plane2.transform.Find("btn_buy").gameObject.activeSelf);
		Assert.True(shop.plane2.transform.Find("btn_item_selected").gameObject.activeSelf);
		Assert.False(shop.plane1.transform.Find("btn_item_selected").gameObject.activeSelf);
		Assert.Equal("150", shop.starsCount.text);

		Play("click OnClicksShop.mSetPlane 1");
		Assert.Equal(1, Saved("Player_Num"));
		Assert.True(shop.plane1.transform.Find("btn_item_selected").gameObject.activeSelf);

		Play("click OnClicksShop.mCloseShop");
		Assert.False(data.panelShop.activeSelf);
	}

	[Fact]
	public void Shop_BuysOnlyWhenTheStarsCoverTheCost(){
		Launch("StarsCount=200");
		// With 200 stars, plane 4 at 400 is refused with "No Stars" and nothing changes. Plane 3
		// costs exactly the 200, leaving 0.
		Play("click OnClicksShop.mOpenShop", "click OnClicksShop.mBuyPlane 4");
		Assert.Contains("No Stars", output.ToString());
		Assert.Equal((200, 0, 1), (data.starsCount, Saved("Plane4_isActive"), data.player_num));

		Play("click OnClicksShop.mBuyPlane 3");
		Assert.Equal((0, 37, 3), (Saved("StarsCount"), Saved("Plane3_isActive"), Saved("Player_Num")));
	}

	[Fact]
	public void Reset_ClearsTheProgress(){
		Launch("BestScore=9 StarsCount=40 Player_Num=2 Plane2_isActive=37 rated=29 RA=12 SoundOn=2");
		// Reset zeroes the best, stars, rated and RA and selects plane 1. It leaves only plane 1
		// stored with 37, and sets SoundOn to 2 even though the save already held 2.
		Play("click OnClicks.Reset");

		Assert.Equal((0, 0, 1), (Saved("BestScore"), Saved("StarsCount"), Saved("Player_Num")));
		Assert.Equal((37, 0), (Saved("Plane1_isActive"), Saved("Plane2_isActive")));
		Assert.Equal((0, 0, 2), (Saved("rated"), Saved("RA"), Saved("SoundOn")));
	}

	[Fact]
	public void Leaderboard_ShowsTheBestReportedAtADeath(){
		// A crash with BestScore=12 reports 12. Launch without arguments keeps that save, so the
		// menu's leaderboard prints the value reported during the run.
		Launch("BestScore=12");
		Play("click OnClicks.StartGame");
		Crash();
		Launch();
		Play("click OnClicks.StartLeaderBoard");

		Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID: 12", output.ToString());
	}

	[Fact]
	public void Contact_OpensTheMailLink(){
		Launch();
		// The handler prints an "[open]" line carrying the mail link.
		Play("click OnClicks.mailTo");

		Assert.Contains("[open] mailto:contact@studio.example", output.ToString());
	}

	[Fact]
	public void Rate_MarksRatedAndOpensTheStore(){
		Launch();
		// StartRate stores 29 under rated, the same value the game's Never button stores, and
		// opens data.rateLink.
		Play("click OnClicks.StartRate");

		Assert.Equal(29, Saved("rated"));
		Assert.Contains("[open] " + data.rateLink, output.ToString());
	}

	[Fact]
	public void Play_LoadsTheGameScene(){
		Launch();
		Play("click OnClicks.StartGame");

		Assert.Equal("Game", Scenes.current);
		Assert.NotNull(FindObject<CreateGame>());
		Assert.Null(FindObject<CreateStart>());
	}

	[Fact]
	public void BackButton_QuitsFromTheMenuAndFromTheGame(){
		Launch();
		// The game case relaunches first, so each check starts from a fresh menu.
		Play("key escape");
		Assert.True(Host.quit);

		Launch();
		Play("click OnClicks.StartGame", "key escape");
		Assert.True(Host.quit);
	}
}
