// A plain stand-in of the Heyzap ad kit, written from how the scripts call it; this is not the
// kit's own code. There is no ad network here: nothing leaves the machine, and every Show and
// banner Hide is logged. Once an interstitial is shown, the kit fetches the next one by itself.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		/// <summary>Starts the kit, which fetches the first interstitial.</summary>
		public static void Start (string publisherId, int flags)
		{
			Debug.Log("Heyzap: started");
			HZInterstitialAd.Fetch();
		}
	}

	/// <summary>Ads of one kind: available once fetched, used up by Show.</summary>
	class Stock
	{
		bool fetched;

		internal void Fetch () { fetched = true; }
		internal bool IsAvailable () { return fetched; }

		/// <summary>Shows the fetched ad; false when there is none.</summary>
		internal bool Show (string kind)
		{
			if (!fetched) return false;
			fetched = false;
			Debug.Log("Heyzap: " + kind + " shown");
			return true;
		}
	}

	public static class HZInterstitialAd
	{
		static Stock stock = new Stock();

		public static void Fetch () { stock.Fetch(); }
		public static bool IsAvailable () { return stock.IsAvailable(); }
		/// <summary>Shows the fetched interstitial; the kit then fetches the next one by itself.</summary>
		public static void Show () { if (stock.Show("interstitial")) stock.Fetch(); }
	}

	public static class HZVideoAd
	{
		static Stock stock = new Stock();

		public static void Fetch () { stock.Fetch(); }
		public static bool IsAvailable () { return stock.IsAvailable(); }
		public static void Show () { stock.Show("video"); }
	}

	/// <summary>
	/// A rewarded video: available once fetched, used up by Show. A shown video is watched to the
	/// end: the display listener hears "incentivized_result_complete". When no listener is set
	/// yet, the result goes to the next one set (the real kit reports after the video has played).
	/// </summary>
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string adState, string adTag);

		static Stock stock = new Stock();
		static bool resultPending;
		static AdDisplayListener listener;

		public static void Fetch () { stock.Fetch(); }
		public static bool IsAvailable () { return stock.IsAvailable(); }

		public static void SetDisplayListener (AdDisplayListener displayListener)
		{
			listener = displayListener;
			if (resultPending && listener != null) Report();
		}

		public static void Show ()
		{
			if (!stock.Show("rewarded video")) return;
			resultPending = true;
			if (listener != null) Report();
		}

		static void Report ()
		{
			resultPending = false;
			listener("incentivized_result_complete", "default");
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";

		public string Position = POSITION_BOTTOM;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions (HZBannerShowOptions options)
		{
			Debug.Log("Heyzap: banner shown at the " + ((options != null) ? options.Position : HZBannerShowOptions.POSITION_BOTTOM));
		}

		public static void Hide ()
		{
			Debug.Log("Heyzap: banner hidden");
		}
	}
}
