// Stand-ins for the ad services (not the services themselves): Google Mobile Ads' banner and
// interstitial, and Unity Ads' video placements. Ads load at once; each shown or hidden ad is printed.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class AdSize {

		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class BannerView {

		public bool visible;

		public BannerView(string adUnitId, AdSize size, AdPosition position){
		}

		public void LoadAd(AdRequest request){
			Console.WriteLine("[ads] banner loaded");
		}

		public void Show(){
			visible = true;
			Console.WriteLine("[ads] banner shown");
		}

		public void Hide(){
			visible = false;
			Console.WriteLine("[ads] banner hidden");
		}

		public void Destroy(){
			visible = false;
		}
	}

	public class InterstitialAd {

		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId){
		}

		public void LoadAd(AdRequest request){
			loaded = true;
			Console.WriteLine("[ads] interstitial loaded");
		}

		public bool IsLoaded(){
			return loaded;
		}

		/// <summary>Shows the ad, which the player then closes.</summary>
		public void Show(){
			loaded = false;
			Console.WriteLine("[ads] interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy(){
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {

		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		/// <summary>Placements are ready and finish unless a test sets otherwise.</summary>
		internal static bool ready = true;
		internal static ShowResult outcome = ShowResult.Finished;

		public static bool isShowing { get; private set; }

		public static bool IsReady(string placement){
			return ready;
		}

		public static void Show(string placement){
			Show(placement, new ShowOptions());
		}

		public static void Show(string placement, ShowOptions options){
			Console.WriteLine("[ads] " + placement + " shown: " + outcome);
			isShowing = true;
			options.resultCallback?.Invoke(outcome);
			isShowing = false;
		}
	}
}
