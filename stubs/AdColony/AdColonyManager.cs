// Stand-in for the project's AdColony set-up script (AdColonyManager): the zone its video button plays.
public static class AdColonyManager
{
	public static string ZoneId = string.Empty;
}
