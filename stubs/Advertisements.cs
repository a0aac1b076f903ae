// Stand-ins for the ad services, Unity Ads and the AdsHandler of the ad plug-ins, which can't be had
// here: they show nothing, and no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId, bool testMode)
		{
		}

		public static bool isReady ()
		{
			return false;
		}

		public static void Show ()
		{
		}
	}
}

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler ();

	public void VisibleAdmob ()
	{
	}

	public void HideAdmob ()
	{
	}

	public void InitializeAdmobInterstitial ()
	{
	}

	public void ShowChartboost ()
	{
	}
}
