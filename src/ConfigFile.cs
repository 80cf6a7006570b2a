using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Represents a configuration file that stores its data as simple key-value pairs where the former is a
/// <see cref="String"/> and the latter is a <see cref="Maybe{T}"/> of type <see cref="String"/>.
/// </summary>
public sealed class ConfigFile
{
  /// <summary>
  /// Only the keys in this map survive a flush. It is replaced wholesale by whatever the
  /// descriptors report.
  /// </summary>
  private readonly string FilePath;
  private Dictionary<string, string> StoredValues;
  private bool isPendingChanges;
  private List<IDescribable> OptionDescriptors = new List<IDescribable>();

  /// <summary>
  /// Instantiates a new <see cref="ConfigFile"/> using the specified file path.
  /// </summary>
  /// <param name="filePath">The file path.</param>
  public ConfigFile(string filePath)
  {
    FilePath = filePath;
    // A missing file yields an empty map, so every lookup reports no value until something is
    // flushed.
    StoredValues = Load(filePath);
  }

  /// <summary>
  /// Adds a descriptor that is used for saving values to the file.
  /// </summary>
  /// <param name="descriptor">The descriptor.</param>
  public void AddEntry(IDescribable descriptor)
  {
    OptionDescriptors.Add(descriptor);
  }

  /// <summary>
  /// Returns the value of the specified property.
  /// </summary>
  /// <param name="key">The key.</param>
  /// <returns>The value of the specified property.</returns>
  public Maybe<string> GetValue(string key) => DictionaryLookup.TryGetValue(StoredValues, key);

  /// <summary>
  /// Marks this config file as modified.
  /// </summary>
  public void MarkDirty()
  {
    // Nothing is written here. The file is saved on the next Flush, and only if this flag is set.
    isPendingChanges = true;
  }

  /// <summary>
  /// Updates this config file with pending changes if any, saving these to disk.
  /// </summary>
  public void Flush()
  {
    if (isPendingChanges)
    {
      // The map is rebuilt from the registered descriptors alone, so keys read from the file that
      // have no descriptor are not written back.
      StoredValues.Clear();
      foreach (var descriptor in OptionDescriptors)
        StoredValues[descriptor.GetTitle()] = descriptor.GetDescription();
      Save(FilePath, StoredValues);
      isPendingChanges = false;
    }
  }

  private static Dictionary<string, string> Load(string filePath)
  {
    var result = new Dictionary<string, string>();
    if (File.Exists(filePath))
    {
      // Splitting on '\n' leaves a trailing '\r' on CRLF lines, and the Trim below removes it.
      // Lines without '=' are skipped.
      var fileLines = File.ReadAllText(filePath).Split('\n');
      foreach (var l in fileLines)
      {
        // A count of 2 splits at the first '=' only, so values may themselves contain '='. If a
        // key repeats, its last value wins.
        var splitLine = l.Split(new[] { '=' }, count: 2);
        if (splitLine.Length == 2)
        {
          var k = splitLine[0].Trim();
          var v = splitLine[1].Trim();
          result[k] = v;
        }
      }
    }
    return result;
  }

  private static void Save(string filePath, Dictionary<string, string> dictionary)
  {
    var fileLines = new List<string>();
    // Keys are sorted so the file order is stable between saves. The spaces around '=' are removed
    // again by the Trim in Load.
    foreach (var kv in dictionary.OrderBy(kv => kv.Key))
      fileLines.Add($"{kv.Key} = {kv.Value}");
    var fileContent = string.Join("\n", fileLines);
    AppEnvironment.Storage.Save(filePath, fileContent);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<bool> BoolValue(string key, bool defaultValue)
  {
    return new Bindable<bool>(
      this, key, defaultValue,
      ConfigConverters.LoadBool, ConfigConverters.SaveBool);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<int> IntValue(string key, int defaultValue)
  {
    return new Bindable<int>(
      this, key, defaultValue,
      ConfigConverters.LoadInt, ConfigConverters.SaveInt);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<float> FloatValue(string key, float defaultValue)
  {
    return new Bindable<float>(
      this, key, defaultValue,
      ConfigConverters.LoadFloat, ConfigConverters.SaveFloat);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<Language> LanguageValue(string key, Language defaultValue)
  {
    return new Bindable<Language>(
      this, key, defaultValue,
      ConfigConverters.LoadLanguage, ConfigConverters.SaveLanguage);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<Key> KeyValue(string key, Key defaultValue)
  {
    return new Bindable<Key>(
      this, key, defaultValue,
      ConfigConverters.LoadKey, ConfigConverters.SaveKey);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<KeyboardLayout> TintValue(string key, KeyboardLayout defaultValue)
  {
    return new Bindable<KeyboardLayout>(
      this, key, defaultValue,
      ConfigConverters.LoadControlMode, ConfigConverters.SaveControlMode);
  }

  /// <summary>Instantiates a new <see cref="Bindable{T}"/> using the specified parameters.</summary>
  /// <returns>The newly created <see cref="Bindable{T}"/>.</returns>
  public Bindable<string> StringValue(string key, string defaultValue)
  {
    return new Bindable<string>(
      this, key, defaultValue,
      ConfigConverters.LoadString, ConfigConverters.SaveString);
  }
}
