/*
 * Checks that ConfigFile reads "key = value" lines into typed Bindables with defaults. On Flush it
 * writes only keys that were asked for, sorted, and only when the file was missing or a value
 * changed.
 */
using System.IO;
using Xunit;

public class ConfigFileTests
{
	[Fact]
	public void AMissingFileGivesDefaultsAndIsWrittenOnFlush()
	{
		string path = Path.Combine(TestGame.NewDataDirectory(), "a.cfg");
		ConfigFile config = new ConfigFile(path);
		Bindable<int> width = config.IntValue("width", 640);
		Assert.Equal(640, width.ReadValue());
		config.Flush();
		Assert.Equal("width = 640", File.ReadAllText(path));
	}

	[Fact]
	public void StoredValuesAreReadBackAndAFlushWritesOnlyDescribedKeysSorted()
	{
		string path = Path.Combine(TestGame.NewDataDirectory(), "b.cfg");
		// Both \r\n and \n line ends are read. "obsolete" is never requested, so it is dropped on
		// the next write. The stored 7 is not taken as a language, so the default German holds.
		File.WriteAllText(path, "zoom = 2.5\r\nobsolete = 1\nfull = True\nlayout = Dvorak\nlanguage = 7\n");
		ConfigFile config = new ConfigFile(path);
		Bindable<float> zoom = config.FloatValue("zoom", 1f);
		Bindable<bool> full = config.BoolValue("full", false);
		Bindable<KeyboardLayout> layout = config.TintValue("layout", KeyboardLayout.Qwerty);
		Bindable<Language> language = config.LanguageValue("language", Language.German);
		Assert.Equal(2.5f, zoom.ReadValue());
		Assert.True(full.ReadValue());
		Assert.Equal(KeyboardLayout.Dvorak, layout.ReadValue());
		Assert.Equal(Language.German, language.ReadValue());
		// Overwriting the file shows that a Flush with nothing changed leaves the file alone.
		File.WriteAllText(path, "untouched");
		config.Flush();
		Assert.Equal("untouched", File.ReadAllText(path));
		zoom.SetAndSave(3f);
		config.Flush();
		// Keys come out sorted, joined by \n with no trailing newline, and the float 3 is written
		// as "3".
		Assert.Equal("full = True\nlanguage = German\nlayout = Dvorak\nzoom = 3", File.ReadAllText(path));
	}
}
