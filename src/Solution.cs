/*
 * Holds one player solution for a puzzle: its display name, the name of the file it is stored
 * under, recorded metric scores and its list of parts, plus a history of part snapshots. Create
 * and Duplicate choose fresh display and file names and register the new solution in
 * GameLogic.Instance.solutions, and Save, Rename and Archive keep the file in the data directory
 * in step with that list. Serialize and Deserialize define one binary layout used both for loading
 * from disk and for Duplicate's copy. Every load ends by dropping malformed parts and seeding the
 * history with a first snapshot.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;

public sealed class Solution
{
	PuzzleID puzzle;
	public readonly SolutionNameOnDisk diskName;
	public SnapshotHistory<SolutionSnapshot> snapshotHistory = new SnapshotHistory<SolutionSnapshot>(1000);
	public readonly DateTime createdAt;
	public bool isTemporary;
	public Dictionary<Metric, int> metricCounts = new Dictionary<Metric, int>();
	public List<Part> parts = new List<Part>();
	
	public string name;
	const int FILE_VERSION = 10023;
	
	/// <summary>
	/// Only the scratch-buffer path adds parts: BeamCount beams, where beam i faces rotation -i,
	/// sits on the outer ring opposite its facing and gets time slot i. Create always passes true
	/// and Deserialize always passes false, so loaded solutions hold only the parts in their data.
	/// </summary>
	Solution(PuzzleID _puzzle, string _name, SolutionNameOnDisk _filekey, DateTime _date, bool isScratchBuffer)
	{
		setpuzzle(_puzzle);
		name = _name;
		diskName = _filekey;
		createdAt = _date;
		if(isScratchBuffer)
		{
			for(int i = 0; i < PuzzleScreen.BeamCount; ++i)
			{
				HexRotation rot = new HexRotation(-i);
				parts.Add(new Part()
				{
					type = PartTypeID.Beam,
					pos = PuzzleScreen.OuterRingRadius * rot.Opposite().AsOffset(),
					dir = rot,
					timeSlot = i,
				});
			}
		}
	}
	
	public static readonly string FileExtension = ".p";
	
	public PuzzleID GetPuzzleId()
	{
		return puzzle;
	}
	void setpuzzle(PuzzleID _puzzle)
	{
		puzzle = _puzzle;
	}
	
	public string Summary()
	{
		// Three recorded metrics give the full score line. Otherwise the summary counts valid
		// parts and uses the singular suffix only for exactly one.
		if(metricCounts.Count == 3)
			return string.Format(StringTable.solutionFancyScore, Theme.scoreName(Metric.Cycles, metricCounts[Metric.Cycles]), Theme.scoreName(Metric.Modules, metricCounts[Metric.Modules]), Theme.scoreName(Metric.Symbols, metricCounts[Metric.Symbols]));
		int min = CountValidParts();
		return string.Format(StringTable.solutionBasicScore, min, min == 1 ? StringTable.solutionBeamSuffixSingular : StringTable.solutionBeamSuffixPlural);
	}
	/// <summary>
	/// Non-beam parts always count; beams count only when complete.
	/// </summary>
	public int CountValidParts()
	{
		return parts.Where(part => part.type != PartTypeID.Beam || part.isComplete()).Count();
	}
	/// <summary>
	/// Counts instructions that differ from the default, across beams only.
	/// </summary>
	public int TotalInstructionCount()
	{
		return parts.Where(a => a.type == PartTypeID.Beam).Select(a => a.instructions.Where(k => k != default(Instruction)).Count()).Sum();
	}
	
	/// <summary>
	/// Each part is cloned, so later edits to the live list leave a stored snapshot as it was.
	/// </summary>
	public SolutionSnapshot ToSnapshot()
	{
		SolutionSnapshot seq = new SolutionSnapshot();
		seq.parts = parts.Select(delegate(Part a)
		{
			return a.clone();
		}).ToArray();
		return seq;
	}
	
	static List<Solution> sol()
	{
		return GameLogic.Instance.solutions;
	}
	public static Solution Create(PuzzleID _puzzle, bool scratch)
	{
		string name;
		Solution[] existingies = SolutionManager.SolutionsFor(_puzzle);
		// Tries the numbered default name from 1 upward and keeps the first one no solution of
		// this puzzle already has, so with 1 and 2 taken, 3 is chosen. Existing names are
		// normalized before the comparison.
		for(int trynonsense = 1; ; ++trynonsense)
		{
			name = string.Format(Localization.Lookup(StringTable.newSolutionName, string.Empty).Text(), trynonsense);
			if(!existingies.Any(a => TextHelper.Normalize(a.name) == name))
			{
				break;
			}
		}
		// Scratch solutions are not registered, and because isTemporary is set before Save they
		// are never written. The snapshot put in afterwards is the start of the history.
		Solution ret = new Solution(_puzzle, name, newname(_puzzle), DateTime.Now, true);
		if(!scratch)
			sol().Add(ret);
		ret.isTemporary = scratch;
		
		ret.Save();
		ret.snapshotHistory.put(ret.ToSnapshot());
		return ret;
	}
	/// <summary>
	/// The disk name comes from the file name without its extension, and the file's creation time
	/// is used as the creation date.
	/// </summary>
	public static Maybe<Solution> LoadFromFile(string fileLocation)
	{
		byte[] arr = File.ReadAllBytes(fileLocation);
		SolutionNameOnDisk onDisk = SolutionNameOnDisk.Parse(Path.GetFileNameWithoutExtension(fileLocation));
		DateTime create = File.GetCreationTime(fileLocation);
		return Deserialize(arr, MaybeHelper.None, onDisk, create);
	}

	/// <summary>
	/// The order of writes here is the file layout: version, puzzle, name, the metric count and its
	/// pairs, the part count, then for each part its type, position, turns, a precursor flag
	/// followed by the value when set, the time slot, the instruction count and one byte per
	/// instruction. Deserialize reads in the same order, so the two must change together.
	/// </summary>
	public DataWriter Serialize()
	{
		DataWriter sb = new DataWriter();
		sb.addInt32(FILE_VERSION);
		sb.addInt32((int)GetPuzzleId());
		sb.addCharArray(name);
		sb.addInt32(metricCounts.Count);
		foreach(var d in metricCounts)
		{
			sb.addInt32((int)d.Key);
			sb.addInt32(d.Value);
		}
		sb.addInt32(parts.Count);
		foreach(Part p in parts)
		{
			sb.addInt32((int)p.type);
			sb.addHex(p.pos);
			sb.addInt32(p.dir.GetNumberOfTurns());
			sb.addBool(p.precursor.HasValue());
			if(p.precursor.HasValue())
				sb.addInt32((int)p.precursor.Value());
			sb.addInt32(p.timeSlot);
			sb.addInt32(p.instructions.Length);
			foreach(Instruction k in p.instructions)
				sb.addByte((byte)k);
		}
		return sb;
	}
		/// <summary>
		/// Empty data and versions outside 1003 to FILE_VERSION give no solution. A supplied
		/// display name overrides the one in the data.
		/// </summary>
		public static Maybe<Solution> Deserialize(byte[] arr, Maybe<string> _overdisplayname, SolutionNameOnDisk fallbackFileName, DateTime fallbackDate)
		{
			if(arr.Length == 0)
				return MaybeHelper.None;
			DataReader sb = new DataReader(arr);
			int meinversionnumber = sb.getInt32();
			if(meinversionnumber < 1003 || meinversionnumber > FILE_VERSION)
				return MaybeHelper.None;
			int nPuzzle = sb.getInt32();
			string nameOnFile = sb.getCharArray().Trim();
			Solution ret = new Solution((PuzzleID)nPuzzle, _overdisplayname.ValueOrDefault(nameOnFile), fallbackFileName, fallbackDate, false);
			int nScores = sb.getInt32();
			for(int i = 0; i < nScores; ++i)
			{
				Metric r = (Metric)sb.getInt32();
				int amount = sb.getInt32();
				ret.metricCounts.Add(r, amount);
			}
			if(meinversionnumber >= 1001)
			{
				int nParticles = sb.getInt32();
				for(int i = 0; i < nParticles; ++i)
				{
					Part p = new Part();
					ret.parts.Add(p);
					p.type = (PartTypeID)sb.getInt32();
					p.pos = sb.getHex();
					p.dir = new HexRotation(sb.getInt32());
					if(sb.getBool())
						p.precursor = (PrecursorID)sb.getInt32();
					p.timeSlot = sb.getInt32();
					int m = sb.getInt32();
					p.instructions = new Instruction[m];
					for(int j = 0; j < m; ++j)
						p.instructions[j] = (Instruction)sb.getByte();
				}
			}
			ret.RemoveInvalidParts();
			ret.snapshotHistory.put(ret.ToSnapshot());
			return ret;
		}
	
	/// <summary>
	/// Drops parts whose instruction array has the wrong length, then beams that are not exactly
	/// OuterRingRadius from the centre.
	/// </summary>
	public void RemoveInvalidParts()
	{
		parts.RemoveAll(delegate(Part a)
		{
			return a.instructions.Length != Part.InstructionCount;
		});
		parts.RemoveAll(delegate(Part a)
		{
			return a.type == PartTypeID.Beam && Hex.Distance(Hex.Zero, a.pos) != PuzzleScreen.OuterRingRadius;
		});
	}

	/// <summary>
	/// Copies by writing out and reading back the binary form, so the copy shares no parts with
	/// this one. Serialize writes FILE_VERSION, so Deserialize yields a value here. The copy gets a
	/// new disk name, keeps the creation date, starts without scores and is saved at once.
	/// </summary>
	public Solution Duplicate()
	{
		string newDisplayName = string.Format((string)Localization.Lookup(StringTable.copySolutionName, string.Empty), name, Localization.Lookup(StringTable.copySolutionNameNum, string.Empty).Text());
		SolutionNameOnDisk nonsense = newname(GetPuzzleId());
		Solution ret = Deserialize(Serialize().ToArray(), newDisplayName, nonsense, createdAt).Value();
		ret.metricCounts.Clear();
		sol().Add(ret);
		ret.Save();
		return ret;
	}

	public void Save()
	{
		if(!isTemporary)
		{
			byte[] data = Serialize().ToArray();
			AppEnvironment.Storage.write(totallyQualifiedNameOnDisk(), data);
		}
	}
	public void Rename(string newName)
	{
		name = newName;
		Save();
	}
	/// <summary>
	/// Moves the file into a trash folder under the data directory, adding a random six-character
	/// suffix to its name, then drops the solution from the list.
	/// </summary>
	public void Archive()
	{
		string directory = Path.Combine(AppEnvironment.DataDirectory, StringTable.trashSolutionDirectoryName);
		Directory.CreateDirectory(directory);
		string moveTo = Path.Combine(directory, string.Concat(new object[] { diskName, StringTable.solutionFileFormat, Utility.RandomString(AppEnvironment.Random, 6), FileExtension }));
		File.Move(totallyQualifiedNameOnDisk(), moveTo);
		sol().Remove(this);
	}
	
	/// <summary>
	/// Builds a file-name stem from the puzzle name: lower-cased, with some punctuation and
	/// StringTable.solutionFileFormat removed, line breaks and runs of spaces turned into single
	/// hyphens, and invalid file-name characters dropped.
	/// </summary>
	static string asciiName(PuzzleID p)
	{
		string ret = PuzzleRegistry.GetDefinition(p).name.ToLowerInvariant().Replace("?", string.Empty).Replace(",", string.Empty).Replace("!", string.Empty).Replace(".", string.Empty).Replace("'", string.Empty).Replace(StringTable.solutionFileFormat, string.Empty).Replace('\n', ' ').Trim();
		while(ret.Contains("  "))
			ret = ret.Replace("  ", " ");
		ret = ret.Replace(' ', '-');
		foreach(char c in Path.GetInvalidFileNameChars())
			ret = ret.Replace(c.ToString(), string.Empty);
		return ret;
	}
	/// <summary>
	/// The serial is one past the highest already used with the same stem among loaded solutions,
	/// or 1 when there is none; serials 1, 2 and 5 give 6.
	/// </summary>
	static SolutionNameOnDisk newname(PuzzleID puzzle)
	{
		string nn = asciiName(puzzle);
		int i = Utility.maxOrDefault(DictionaryLookup.SelectValues<int>(sol().Where(a => a.diskName.Prefix == nn).Select(a => a.diskName.SerialNumber)), 0);
		i += 1;
		return new SolutionNameOnDisk(nn, i);
	}
	
	string totallyQualifiedNameOnDisk()
	{
		return Path.Combine(AppEnvironment.DataDirectory, diskName + FileExtension);
	}
}
