// Stand-in for NGUI's Localization: the language that its strings are taken in.
public static class Localization
{
	public static string language { get; set; }
}
