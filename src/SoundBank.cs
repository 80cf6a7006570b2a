/// <summary>
/// A class that contains all the game's sound effects.
/// </summary>
public sealed class SoundBank
{
	public Sound Sound01;

	public Sound Sound02;

	public Sound Sound03;

	public Sound Sound04;

	public Sound Sound05;

	public Sound Sound06;

	public Sound Sound07;

	public Sound Sound08;

	public Sound Sound09;

	public Sound Sound10;

	public Sound Sound11;

	public Sound Sound12;

	public Sound Sound13;

	public Sound Sound14;

	public Sound Sound15;

	public Sound Sound16;

	public Sound Sound17;

	public Sound Sound18;

	public Sound Sound19;

	public Sound Sound20;

	public Sound Sound21;

	public Sound Sound22;

	public Sound Sound23;

	/// <summary>
	/// Null until LoadSounds runs. It then holds 26 entries: Sound01 to Sound23 at indices 0 to 22,
	/// followed by the three extra sounds.
	/// </summary>
	public Sound[] AllSounds;

	/// <summary>
	/// Created with the bank, but its three fields stay null until LoadSounds fills them.
	/// Assets.Load then sets their Settings to music.
	/// </summary>
	public SoundBank.ExtraSoundGroup ExtraSounds = new SoundBank.ExtraSoundGroup();

	public sealed class ExtraSoundGroup
	{
		public Sound ExtraSound1;

		public Sound ExtraSound2;

		public Sound ExtraSound3;

	}
	/// <summary>
	/// Loads the 26 sounds in a fixed order and calls progress once after each one. Assets.Load
	/// passes a callback that ignores the value.
	/// </summary>
	public void LoadSounds(System.Action<int> progress)
	{
		// progress always receives 26, not a running total, so a caller that adds up the calls
		// reaches 26 × 26 = 676.
		var musicGenerationRatio = 26;

		Sound01 = aan.Load(StringTable.dab(-320503634));
		progress(musicGenerationRatio);
		Sound02 = aan.Load(StringTable.dab(-320503624));
		progress(musicGenerationRatio);
		Sound03 = aan.Load(StringTable.dab(-320503594));
		progress(musicGenerationRatio);
		Sound04 = aan.Load(StringTable.dab(-320503581));
		progress(musicGenerationRatio);
		Sound05 = aan.Load(StringTable.dab(-320503556));
		progress(musicGenerationRatio);
		Sound06 = aan.Load(StringTable.dab(-320502007));
		progress(musicGenerationRatio);
		Sound07 = aan.Load(StringTable.dab(-320501990));
		progress(musicGenerationRatio);
		Sound08 = aan.Load(StringTable.dab(-320501961));
		progress(musicGenerationRatio);
		Sound09 = aan.Load(StringTable.dab(-320501938));
		progress(musicGenerationRatio);
		Sound10 = aan.Load(StringTable.dab(-320501926));
		progress(musicGenerationRatio);
		Sound11 = aan.Load(StringTable.dab(-320501897));
		progress(musicGenerationRatio);
		Sound12 = aan.Load(StringTable.dab(-320501888));
		progress(musicGenerationRatio);
		Sound13 = aan.Load(StringTable.dab(-320501859));
		progress(musicGenerationRatio);
		Sound14 = aan.Load(StringTable.dab(-320501842));
		progress(musicGenerationRatio);
		Sound15 = aan.Load(StringTable.dab(-320501829));
		progress(musicGenerationRatio);
		Sound16 = aan.Load(StringTable.dab(-320501794));
		progress(musicGenerationRatio);
		Sound17 = aan.Load(StringTable.dab(-320501773));
		progress(musicGenerationRatio);
		Sound18 = aan.Load(StringTable.dab(-320502260));
		progress(musicGenerationRatio);
		Sound19 = aan.Load(StringTable.dab(-320502247));
		progress(musicGenerationRatio);
		Sound20 = aan.Load(StringTable.dab(-320502230));
		progress(musicGenerationRatio);
		Sound21 = aan.Load(StringTable.dab(-320502206));
		progress(musicGenerationRatio);
		Sound22 = aan.Load(StringTable.dab(-320502172));
		progress(musicGenerationRatio);
		Sound23 = aan.Load(StringTable.dab(-320502159));
		progress(musicGenerationRatio);
		// The extra sounds load last, after Sound23, and keep that position in AllSounds.
		ExtraSounds.ExtraSound1 = aan.Load(StringTable.dab(-320502129));
		progress(musicGenerationRatio);
		ExtraSounds.ExtraSound2 = aan.Load(StringTable.dab(-320502109));
		progress(musicGenerationRatio);
		ExtraSounds.ExtraSound3 = aan.Load(StringTable.dab(-320502088));
		progress(musicGenerationRatio);
		// Built only after every load. The array keeps the instances loaded here, so a field
		// assigned later does not change it.
		AllSounds = new Sound[]
		{
Sound01,
Sound02,
Sound03,
Sound04,
Sound05,
Sound06,
Sound07,
Sound08,
Sound09,
Sound10,
Sound11,
Sound12,
Sound13,
Sound14,
Sound15,
Sound16,
Sound17,
Sound18,
Sound19,
Sound20,
Sound21,
Sound22,
Sound23,
ExtraSounds.ExtraSound1,
ExtraSounds.ExtraSound2,
ExtraSounds.ExtraSound3,
		};
	}

}
