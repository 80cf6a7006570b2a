/*
 * Loads the game's text table from Content/strings.csv and serves per-language strings keyed by
 * the English text plus a key. Load must run before Get, since the entries dictionary is created
 * only there. Each entry's translations pass through FormatForLanguage, which rewrites markup
 * tokens and lays out Chinese and Japanese text. Static tables give language names, cultures,
 * labels and the pseudo-language letters. The file also holds Bindable, a typed value that reads
 * its start value from a ConfigFile, and PuzzleDefinition, a plain record of puzzle and card
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
public static class Fallbacks {
	/// <summary>
	/// Dictionary key for a string entry. Default struct equality compares both fields, so the same
	/// English text under two keys makes two entries.
	/// </summary>
	private struct TextKey {
		public readonly string Context;
		public readonly string Key;
		public TextKey(string context, string key) {
			Context = context;
			Key = key;
		}
	}
	/// <summary>
	/// Null until Load runs; calling Get earlier throws NullReferenceException.
	/// </summary>
	private static Dictionary<Fallbacks.TextKey, LocalizedText> entries;
	public static readonly Dictionary<Language, string> Names = new Dictionary<Language, string> {
		{
			Language.English,
			"English"
		},
		{
			Language.German,
			"Deutsch"
		},
		{
			Language.French,
			"Français"
		},
		{
			Language.Russian,
			"Русский"
		},
		{
			Language.Chinese,
			"简体中文"
		},
		{
			Language.Japanese,
			"日本語"
		}
	};
	public static readonly Dictionary<Language, CultureInfo> Cultures = new Dictionary<Language, CultureInfo> {
		{
			Language.English,
			new CultureInfo("en-US")
		},
		{
			Language.German,
			new CultureInfo("de-DE")
		},
		{
			Language.French,
			new CultureInfo("fr-FR")
		},
		{
			Language.Russian,
			new CultureInfo("ru-RU")
		},
		{
			Language.Chinese,
			new CultureInfo("zh")
		},
		{
			Language.Japanese,
			new CultureInfo("ja-JP")
		}
	};
	/// <summary>
	/// Unlike Names and Cultures, which have six entries each, this table also covers Pseudo.
	/// </summary>
	public static readonly Dictionary<Language, string> LocalizedLabels = new Dictionary<Language, string> {
		{
			Language.English,
			"x-none"
		},
		{
			Language.German,
			"de"
		},
		{
			Language.French,
			"fr"
		},
		{
			Language.Russian,
			"ru"
		},
		{
			Language.Chinese,
			"zh-CN"
		},
		{
			Language.Japanese,
			"ja"
		},
		{
			Language.Pseudo,
			"zps"
		}
	};
	public static readonly string Placeholder = "-";
	/// <summary>
	/// Maps ASCII letters to look-alike accented or Cyrillic letters. Some letters map to
	/// themselves, and any character not listed passes through ToPseudo unchanged.
	/// </summary>
	private static readonly Dictionary<char, char> pseudoCharacters = new Dictionary<char, char> {
		{
			'A',
			'Д'
		},
		{
			'B',
			'ß'
		},
		{
			'C',
			'Ç'
		},
		{
			'D',
			'Ď'
		},
		{
			'E',
			'Ë'
		},
		{
			'F',
			'F'
		},
		{
			'G',
			'Ġ'
		},
		{
			'H',
			'Ĥ'
		},
		{
			'I',
			'Ĩ'
		},
		{
			'J',
			'Ĵ'
		},
		{
			'K',
			'Ќ'
		},
		{
			'L',
			'Ľ'
		},
		{
			'M',
			'M'
		},
		{
			'N',
			'Й'
		},
		{
			'O',
			'Ō'
		},
		{
			'P',
			'P'
		},
		{
			'Q',
			'Q'
		},
		{
			'R',
			'Я'
		},
		{
			'S',
			'Ś'
		},
		{
			'T',
			'Ŧ'
		},
		{
			'U',
			'Ü'
		},
		{
			'V',
			'V'
		},
		{
			'W',
			'Щ'
		},
		{
			'X',
			'Ж'
		},
		{
			'Y',
			'Ÿ'
		},
		{
			'Z',
			'Z'
		},
		{
			'a',
			'à'
		},
		{
			'b',
			'в'
		},
		{
			'c',
			'ç'
		},
		{
			'd',
			'đ'
		},
		{
			'e',
			'ë'
		},
		{
			'f',
			'f'
		},
		{
			'g',
			'ĝ'
		},
		{
			'h',
			'н'
		},
		{
			'i',
			'î'
		},
		{
			'j',
			'ĵ'
		},
		{
			'k',
			'ĸ'
		},
		{
			'l',
			'ľ'
		},
		{
			'm',
			'm'
		},
		{
			'n',
			'и'
		},
		{
			'o',
			'ô'
		},
		{
			'p',
			'p'
		},
		{
			'q',
			'q'
		},
		{
			'r',
			'я'
		},
		{
			's',
			'ş'
		},
		{
			't',
			'т'
		},
		{
			'u',
			'ù'
		},
		{
			'v',
			'v'
		},
		{
			'w',
			'ш'
		},
		{
			'x',
			'ж'
		},
		{
			'y',
			'ŷ'
		},
		{
			'z',
			'ž'
		}
	};
	/// <summary>
	/// For Chinese and Japanese, FormatForLanguage puts two line breaks after each of these marks.
	/// </summary>
	private static readonly char[] breakPunctuation = new char[] {
		'。',
		'，',
		'、',
		'？',
		'！'
	};
	public static Language CurrentLanguage = Language.English;
	/// <summary>
	/// Each line of the file is one entry. Column 0 is the English text, column 1 the key, and
	/// columns 2 to 6 hold German, French, Russian, Chinese and Japanese.
	/// </summary>
	public static void Load() {
		Fallbacks.entries = new Dictionary<Fallbacks.TextKey, LocalizedText>();
		string[] array = File.ReadAllText(Path.Combine("Content", "strings.csv")).Split(new char[] {
			'\n'
		});
		for (int i = 0; i < array.Length; i++) {
			string line = array[i];
			List<string> fields = Fallbacks.SplitCsvLine(line);
			// Padding to seven fields lets short or blank lines index safely. A blank line still
			// yields an entry whose English text and key are empty.
			while (fields.Count < 7) {
				fields.Add(string.Empty);
			}
			string english = fields[0].Replace("{lf}", "\n");
			string key = fields[1];
			for (int j = 2; j < 7; j++) {
				if (string.IsNullOrWhiteSpace(fields[j])) {
					// A blank translation falls back to the English text when FeatureFlag15 is
					// set, and to Placeholder otherwise.
					fields[j] = (BuildFlags.FeatureFlag15 ? english : Fallbacks.Placeholder);
				}
			}
			// A later line with the same English text and key replaces an earlier one.
			Fallbacks.entries[new Fallbacks.TextKey(english, key)] = new LocalizedText {
				Translations = new Dictionary<Language, string> {
					{
						Language.English,
						Fallbacks.FormatForLanguage(english, Language.English)
					},
					{
						Language.German,
						Fallbacks.FormatForLanguage(fields[2].Replace("{lf}", "\n"), Language.German)
					},
					{
						Language.French,
						Fallbacks.FormatForLanguage(fields[3].Replace("{lf}", "\n"), Language.French)
					},
					{
						Language.Russian,
						Fallbacks.FormatForLanguage(fields[4].Replace("{lf}", "\n"), Language.Russian)
					},
					{
						Language.Chinese,
						Fallbacks.FormatForLanguage(fields[5].Replace("{lf}", "\n"), Language.Chinese)
					},
					{
						Language.Japanese,
						Fallbacks.FormatForLanguage(fields[6].Replace("{lf}", "\n"), Language.Japanese)
					},
					{
						Language.Pseudo,
						Fallbacks.FormatForLanguage(Fallbacks.ToPseudo(english), Language.Pseudo)
					}
				}
			};
		}
	}
	/// <summary>
	/// Replaces each character through pseudoCharacters; for example "Hi!" becomes "Ĥî!".
	/// </summary>
	public static string ToPseudo(string text) {
		StringBuilder stringBuilder = new StringBuilder();
		char[] array = text.ToCharArray();
		for (int i = 0; i < array.Length; i++) {
			char key = array[i];
			stringBuilder.Append(DictionaryLookup.TryGetValue(Fallbacks.pseudoCharacters, key).ValueOrDefault(key));
		}
		return stringBuilder.ToString();
	}
	/// <summary>
	/// Steps run in a fixed order: generic token replacement first, then CJK spacing for Chinese
	/// only, then punctuation breaks for Chinese and Japanese, then the wait and unlink tokens for
	/// every language.
	/// </summary>
	public static string FormatForLanguage(string text, Language language) {
		text = text.Replace("{" + 3 + "}", "\n");
		text = text.Replace("{\"action\":true}", ".");
		text = text.Replace("{\"trigger\":true}", "@");
		// Puts '●' between each pair of adjacent CJK ideographs, so "一二三" becomes "一●二●三". The '●'
		// itself is not CJK, but the check looks at the last appended character, which is the
		// ideograph.
		if (language == Language.Chinese) {
			StringBuilder stringBuilder = new StringBuilder();
			string source = text;
			for (int i = 0; i < source.Length; i++) {
				char c = source[i];
				if (Fallbacks.IsCjk(c) && stringBuilder.Length > 0 && Fallbacks.IsCjk(stringBuilder[stringBuilder.Length - 1])) {
					stringBuilder = stringBuilder.Append('●');
				}
				stringBuilder.Append(c);
			}
			text = stringBuilder.ToString();
		}
		if (language == Language.Chinese || language == Language.Japanese) {
			char[] array = Fallbacks.breakPunctuation;
			for (int j = 0; j < array.Length; j++) {
				char mark = array[j];
				text = text.Replace(mark.ToString() ?? string.Empty, mark + "\n\n");
			}
		}
		while (text.Contains("{\"wait\":true}")) {
			text = text.Replace("{\"wait\":true}", "\n\n");
		}
		text = text.Replace("([unlink_me])", "\n");
		return text;
	}
	/// <summary>
	/// Tests for the CJK Unified Ideographs block, U+4E00 to U+9FFF. Kana and punctuation fall
	/// outside it.
	/// </summary>
	private static bool IsCjk(char c) {
		return c >= '一' && c <= '鿿';
	}
	/// <summary>
	/// Splits on commas outside quotes and trims each field. For example, a, "b,c" ,d gives a, b,c
	/// and d, and a doubled quote inside quotes, as in "a""b", gives a"b.
	/// </summary>
	public static List<string> SplitCsvLine(string line) {
		List<string> list = new List<string>();
		StringBuilder stringBuilder = new StringBuilder();
		bool afterQuote = false;
		bool inQuotes = false;
		string text = line;
		for (int i = 0; i < text.Length; i++) {
			char c = text[i];
			if (c == '"') {
				inQuotes = !inQuotes;
				if (afterQuote) {
					stringBuilder.Append('"');
					afterQuote = false;
				} else {
					afterQuote = true;
				}
			} else if (c == ',' && !inQuotes) {
				// A comma ends the field and resets both quote flags before the next one.
				list.Add(stringBuilder.ToString().Trim());
				stringBuilder.Length = 0;
				afterQuote = false;
				inQuotes = false;
			} else {
				stringBuilder.Append(c);
				afterQuote = false;
			}
		}
		list.Add(stringBuilder.ToString().Trim());
		return list;
	}
	/// <summary>
	/// On a miss, this builds an entry that is not stored and whose English text is used as given,
	/// without FormatForLanguage.
	/// </summary>
	public static LocalizedText Get(string text, string key) {
		LocalizedText result;
		if (Fallbacks.entries.TryGetValue(new Fallbacks.TextKey(text, key), out result)) {
			return result;
		}
		// Uses the same fallback rule as Load, keyed on FeatureFlag15.
		string fallback = BuildFlags.FeatureFlag15 ? text : Fallbacks.Placeholder;
		return new LocalizedText {
			Translations = new Dictionary<Language, string> {
				{
					Language.English,
					text
				},
				{
					Language.German,
					fallback
				},
				{
					Language.French,
					fallback
				},
				{
					Language.Russian,
					fallback
				},
				{
					Language.Chinese,
					fallback
				},
				{
					Language.Japanese,
					fallback
				},
				{
					Language.Pseudo,
					Fallbacks.ToPseudo(text)
				}
			}
		};
	}
	/// <summary>
	/// Gives the same unformatted text for all seven languages, for strings that are never
	/// translated.
	/// </summary>
	public static LocalizedText FromLiteral(string text) {
		return new LocalizedText {
			Translations = new Dictionary<Language, string> {
				{
					Language.English,
					text
				},
				{
					Language.German,
					text
				},
				{
					Language.French,
					text
				},
				{
					Language.Russian,
					text
				},
				{
					Language.Chinese,
					text
				},
				{
					Language.Japanese,
					text
				},
				{
					Language.Pseudo,
					text
				}
			}
		};
	}
	public static Language GetCurrentLanguage() {
		return Language.English;
	}
	/// <summary>
	/// Throws in a developer build; otherwise gives the fallback value.
	/// </summary>
	public static T ThrowOrDefault<T>(string message, T fallback) {
		if (BuildFlags.FeatureFlag02) {
			throw new DebugAbortException(message);
		}
		return fallback;
	}
	/// <summary>
	/// Languages without a culture, such as Pseudo, fall back to the English culture.
	/// </summary>
	public static CultureInfo GetCulture() {
		CultureInfo result;
		if (!Fallbacks.Cultures.TryGetValue(Fallbacks.CurrentLanguage, out result)) {
			result = Fallbacks.Cultures[Language.English];
		}
		return result;
	}
}
/// <summary>
/// A named config value of type T that registers itself with its ConfigFile on construction and is
/// rendered through the supplied formatter.
/// </summary>
public sealed class Bindable<T> : IDescribable {
	private readonly ConfigFile config;
	private string title;
	private T value;
	private readonly Func<T, string> formatter;
	/// <summary>
	/// A stored string is parsed, and a parse failure falls back to defaultValue without marking
	/// the config dirty. A missing key uses the default and marks the config dirty.
	/// </summary>
	public Bindable(ConfigFile config, string key, T defaultValue, Func<string, Maybe<T>> parse, Func<T, string> format) {
		this.config = config;
		SetTitle(key);
		formatter = format;
		this.config.AddEntry(this);
		string input;
		if (this.config.GetValue(key).TryGetValue(out input)) {
			SetValue(parse.Invoke(input).ValueOrDefault(defaultValue));
			return;
		}
		SetValue(defaultValue);
		this.config.MarkDirty();
	}
	public string GetTitle() {
		return title;
	}
	private void SetTitle(string newTitle) {
		title = newTitle;
	}
	public T GetValue() {
		return value;
	}
	private void SetValue(T newValue) {
		value = newValue;
	}
	public T ReadValue() {
		return GetValue();
	}
	/// <summary>
	/// Only this path marks the config dirty after construction, since SetValue is private.
	/// </summary>
	public void SetAndSave(T newValue) {
		SetValue(newValue);
		config.MarkDirty();
	}
	public string GetDescription() {
		return formatter.Invoke(GetValue());
	}
}
/// <summary>
/// Holds a puzzle's data and flags. Most optional fields start as None and strings start empty.
/// </summary>
public sealed class PuzzleDefinition {
	public string name = string.Empty;
	public PuzzleID ID;
	public Maybe<string> coverName = MaybeHelper.None;
	public Maybe<string> description = MaybeHelper.None;
	public string client = string.Empty;
	public string bonusDescription = string.Empty;
	public AtomSoup target = AtomSoup.Empty;
	public Maybe<string> text = MaybeHelper.None;
	public Maybe<HexRotation> hexRotation = MaybeHelper.None;
	public Maybe<HexRotation> referenceRotation = MaybeHelper.None;
	public Maybe<Vector2> referenceOffset = MaybeHelper.None;
	public Maybe<PrecursorID> reference = MaybeHelper.None;
	public bool IsEnabled;
	public string Category = string.Empty;
	public bool IsBlocked;
	public bool IsHidden;
	public bool IsSecret;
	public bool IsDisabled;
	/// <summary>
	/// The eleven instructions a puzzle permits unless its definition replaces this set.
	/// </summary>
	public HashSet<Instruction> AllowedInstructions = new HashSet<Instruction> {
		Instruction.Forward,
		Instruction.Back,
		Instruction.Left,
		Instruction.Right,
		Instruction.Rotate,
		Instruction.Intersect,
		Instruction.RotateN1,
		Instruction.Fold,
		Instruction.StraightingCooldown,
		Instruction.BreakingCooldown,
		Instruction.Stop
	};
	/// <summary>
	/// A second name a card may show; no puzzle sets one.
	/// </summary>
	public Maybe<string> bundle = MaybeHelper.None;
	/// <summary>
	/// The cards that are not puzzles: the solitaire, the switches between the main and bonus
	/// pages, and the empty places.
	/// </summary>
	public bool IsBrowseSolutions;
	public bool IsNextCardBundle;
	public bool IsPreviousCardBundle;
	public bool IsNotAvailable;
	/// <summary>
	/// True when any of the four restricting flags is set.
	/// </summary>
	public bool IsFlagged() {
		return this.IsBlocked || this.IsHidden || this.IsSecret || this.IsDisabled;
	}
	/// <summary>
	/// True for a card that is not a puzzle, so it is neither selected as the next puzzle nor
	/// counted as solved.
	/// </summary>
	public bool IsOptional() {
		return IsBrowseSolutions || IsNextCardBundle || IsPreviousCardBundle || IsNotAvailable;
	}
}
