/*
 * Declares the AdSetting enum in Cross.Android.Ad, which has no members.
 */
namespace Cross.Android.Ad
{
	public enum AdSetting
	{
	}
}
