// Stand-in for the ad plug-in's interstitial: there is no ad service here, so Show shows no ad and
// only counts the calls.
namespace NendUnityPlugin.AD
{
	public class NendAdInterstitial
	{
		public static readonly NendAdInterstitial Instance = new NendAdInterstitial();

		public int shown;

		public void Show() => shown++;
	}
}
