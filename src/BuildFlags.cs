/*
 * Static build settings read elsewhere: fixed name and tag strings, a run of numbered boolean
 * feature flags, and a reference resolution of 1920 by 1080. All fields are static readonly, so
 * they are set once when the class initializes and can't be reassigned.
 */
using Ionic.Crc;
using Ionic.Zlib;

public static class BuildFlags {
	public static readonly string AppName = "vegas";
	public static readonly string AppTitle = "vegas";
	/// <summary>
	/// UsageLogger writes BuildVersion as the third column of every log entry.
	/// </summary>
	public static readonly string BuildVersion = "levels";
	/// <summary>
	/// UsageLogger builds its upload name from ReleaseTag, giving log_bornToDie.dat.deflate.
	/// </summary>
	public static readonly string ReleaseTag = "bornToDie";
	public static readonly bool FeatureFlag01 = false;
	public static readonly bool FeatureFlag02 = false;
	public static readonly bool FeatureFlag03 = true;
	public static readonly bool FeatureFlag04 = true;
	public static readonly bool FeatureFlag05 = true;
	public static readonly bool FeatureFlag06 = false;
	public static readonly bool FeatureFlag07 = false;
	public static readonly bool FeatureFlag08 = true;
	public static readonly Index2 ReferenceResolution = new Index2(1920, 1080);
	public static readonly bool FeatureFlag09 = false;
	public static readonly bool FeatureFlag10 = false;
	public static readonly bool FeatureFlag11 = true;
	public static readonly bool FeatureFlag12 = false;
	public static readonly bool FeatureFlag13 = false;
	public static readonly bool FeatureFlag14 = false;
	public static readonly bool FeatureFlag15 = true;
	public static readonly bool FeatureFlag16 = false;
	public static readonly bool FeatureFlag17 = false;
	public static readonly bool FeatureFlag18 = false;
	public static readonly bool FeatureFlag19 = false;
	public static readonly bool FeatureFlag20 = false;
	public static readonly bool FeatureFlag21 = false;
	public static readonly bool FeatureFlag22 = false;
	public static readonly bool FeatureFlag23 = false;
	public static readonly bool FeatureFlag24 = false;
	public static readonly bool FeatureFlag25 = false;
	public static readonly bool FeatureFlag26 = false;
}
