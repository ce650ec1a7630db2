/*
 * Runs md_shimbashi_narangba objects through a FrameDriver at a fixed step of one sixtieth of a
 * second and checks the piece by its sources, filters and console output. Each test gets a fresh
 * driver, object list and log, and the constructor points the console at that log so Debug.Log
 * lines can be searched as text. A key is sent by running one frame with it released, after which
 * Run advances frames with no keys. Run returns whether its check held, so a test can assert that
 * something happens within a time or that it does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The piece keeps state in statics (the random generator, the frame time, the keys), so these
// tests stay in one class, which xunit runs one test at a time.
public class PieceTests
{
	/// <summary>
	/// Run steps time in this unit, so Run(30) is about 1800 frames.
	/// </summary>
	const float frame = 1f / 60f;
	readonly StringWriter log = new StringWriter();
	readonly FrameDriver driver = new FrameDriver();
	readonly List<md_shimbashi_narangba> sounds = new List<md_shimbashi_narangba>();

	public PieceTests()
	{
		// The console writer is process-wide, so from here on every Debug.Log line from the piece
		// lands in this test's log.
		Console.SetOut(log);
	}

	// Adds the objects soundN for N from first to last, as the example does.
	void AddSounds(int first, int last)
	{
		for (int i = first; i <= last; i++)
		{
			GameObject sound = new GameObject("sound" + i);
			// sounds[i - 1] holds soundi's behaviour, so sounds[0] is sound1.
			sounds.Add(sound.AddComponent<md_shimbashi_narangba>());
			driver.objects.Add(sound);
		}
	}

	// Runs frames for the seconds given, or until the check, made after each frame, holds.
	bool Run(float seconds, Func<bool> until = null)
	{
		// Adding a float sixtieth up to seconds can round to one frame more or fewer than seconds
		// times 60.
		for (float time = 0; time < seconds; time += frame)
		{
			driver.RunFrame(frame);
			// The check runs after each frame, so a state reached in that frame counts; if time
			// runs out the result is false.
			if (until != null && until())
			{
				return true;
			}
		}
		return false;
	}

	// Builds a scene of sound1 to the last sound given and runs it until sound1 plays its first
	// excerpt.
	AudioSource StartUntilSound1Plays(int lastSound)
	{
		AddSounds(1, lastSound);
		Assert.True(Run(30, () => sounds[0].aud.isPlaying));
		return sounds[0].aud;
	}

	string[] LinesSince(int position)
	{
		// position is a character count saved from the log earlier, so only output written after
		// it is split into lines.
		return log.ToString().Substring(position).Split('\n');
	}

	[Fact]
	public void StartGivesEachSoundItsRecordingAndOnlySound1Plays()
	{
		AddSounds(1, 13);
		bool othersPlayed = false;
		// The check always returns false so all 30 seconds run, while the OR keeps whether any
		// object but sound1 played in any frame.
		Run(30, () => { othersPlayed |= sounds.Skip(1).Any(sound => sound.aud.isPlaying); return false; });

		for (int i = 1; i <= 13; i++)
		{
			// For example, sound11 gets evteno_rain_sine, sound3 gets
			// cars-in-narangba-c#-for-grains and sound4 gets shimbashi2_mix_for_grains.
			string recording = i > 10 ? "evteno_rain_sine" : i % 2 == 1 ? "cars-in-narangba-c#-for-grains" : "shimbashi2_mix_for_grains";
			Assert.Equal(recording, sounds[i - 1].aud.clip.name);
		}
		Assert.False(othersPlayed);
		Assert.Contains("sound1 playing for first time", log.ToString());
	}

	[Fact]
	public void Sound1PlaysAnExcerptWithFadesAndStopsAtItsEnd()
	{
		AudioSource aud = StartUntilSound1Plays(13);

		float[] sound1Pitches = { 0.125f, 0.140625f, 0.15625f, 0.166625f, 0.1875f, 0.208375f, 0.25f };
		Assert.Contains(aud.pitch, sound1Pitches);
		Assert.True(sounds[0].lpf.enabled);
		Assert.Equal(400f, sounds[0].lpf.cutoffFrequency);
		Match excerpt = Regex.Match(log.ToString(), @"sound1 playing .* starts at (\d+) samples.* playing for (\d+) samples");
		int start = int.Parse(excerpt.Groups[1].Value);
		int length = int.Parse(excerpt.Groups[2].Value);
		Assert.InRange(start, 1, aud.clip.samples - length);
		Assert.InRange(length, 882000, 2646000);

		float loudest = 0f;
		float lastVolume = 0f;
		// The check stops recording once the source stops, so lastVolume is the volume in the last
		// frame it played.
		Assert.True(Run(600, () =>
		{
			if (!aud.isPlaying)
			{
				return true;
			}
			loudest = Math.Max(loudest, aud.volume);
			lastVolume = aud.volume;
			return false;
		}));
		// Exact equality holds because Lerp clamps t at 1, so a fade ends exactly on its target.
		Assert.Equal(0.55f, loudest);
		Assert.InRange(lastVolume, 0f, 0.01f);
		// The fades cover whole quarters, so it plays to within a few frames of its chosen end.
		Assert.InRange(aud.timeSamples, start + length - 400, start + length + 400);
	}

	[Fact]
	public void StaggeredEntryWaitsForSound1sLatestExcerpt()
	{
		AudioSource aud = StartUntilSound1Plays(1);
		Assert.True(Run(600, () => !aud.isPlaying));
		// After the first excerpt ends, the second must start within 60 seconds.
		Assert.True(Run(60, () => aud.isPlaying));

		// sound1's second excerpt started after more than a minute, so sound2 waits for more
		// than 90 of its own seconds.
		AddSounds(2, 2);
		// A false result means sound2 stayed silent for all 60 seconds after it joined.
		Assert.False(Run(60, () => sounds[1].aud.isPlaying));
	}

	[Fact]
	public void ResonanceSweepsWhileSounds5To13PlayAfterTheirFadeIn()
	{
		AddSounds(1, 13);
		driver.RunFrame(frame, KeyCode.A);
		bool[] wasPlaying = new bool[13];
		float[] lastQ = new float[13];
		Assert.True(Run(120, () =>
		{
			bool moved = false;
			for (int i = 4; i < 13; i++)
			{
				float q = sounds[i].hpf.highpassResonanceQ;
				// Only a change of Q between two frames that both played counts, so values set
				// before playback begins are ignored.
				moved |= wasPlaying[i] && sounds[i].aud.isPlaying && q != lastQ[i];
				wasPlaying[i] = sounds[i].aud.isPlaying;
				lastQ[i] = q;
			}
			return moved;
		}));
	}

	[Fact]
	public void KeyOneTurnsSound1OffAndOn()
	{
		AudioSource aud = StartUntilSound1Plays(13);
		driver.RunFrame(frame, KeyCode.Alpha1);
		Assert.Contains("Sound1 Off", log.ToString());
		Assert.True(Run(600, () => !aud.isPlaying));
		Assert.False(Run(30, () => aud.isPlaying));

		driver.RunFrame(frame, KeyCode.Alpha1);
		Assert.Contains("Sound1 On", log.ToString());
		Assert.True(Run(30, () => aud.isPlaying));
	}

	[Fact]
	public void KeyAStartsAllAndKeyEMutesAll()
	{
		AddSounds(1, 13);
		driver.RunFrame(frame, KeyCode.A);
		bool[] played = new bool[13];
		Run(60, () =>
		{
			for (int i = 0; i < 13; i++)
			{
				played[i] |= sounds[i].aud.isPlaying;
			}
			return played.All(p => p);
		});
		Assert.All(played, Assert.True);

		// Saves the log length so the checks below see only output after the E key.
		int position = log.ToString().Length;
		driver.RunFrame(frame, KeyCode.E);
		Run(120);
		// Exactly 13 lines: one from each object.
		Assert.Equal(13, LinesSince(position).Count(line => line.Contains("All Sounds Off")));
		Assert.DoesNotContain(LinesSince(position), line => line.Contains(" playing "));
	}

	[Fact]
	public void KeyVFadesSound1DownAndNoNewExcerptStarts()
	{
		AudioSource aud = StartUntilSound1Plays(13);
		Run(10);
		float before = aud.volume;

		driver.RunFrame(frame, KeyCode.V);
		Assert.Contains("Force volume down initiated", log.ToString());
		Run(30);
		Assert.True(aud.volume < before);
		Assert.True(Run(600, () => !aud.isPlaying));
		Assert.False(Run(30, () => aud.isPlaying));
	}

	[Fact]
	public void MinutesAreLoggedAndThePieceEndsAfter4020Seconds()
	{
		AddSounds(1, 13);
		driver.RunFrame(frame, KeyCode.A);
		Run(61);
		Assert.Contains("minutes: 1", log.ToString());
		Assert.DoesNotContain("minutes: 2", log.ToString());

		// With the earlier frame and Run(61), about 4010 seconds have now run, and the next 20
		// cross 4020.
		Run(4010 - 61);
		Assert.DoesNotContain("Ending piece", log.ToString());
		Run(20);
		int position = log.ToString().IndexOf("Ending piece via audMute after 4020 seconds.");
		Assert.True(position > 0);
		Run(120);
		Assert.DoesNotContain(LinesSince(position), line => line.Contains(" playing "));
	}

	/// <summary>
	/// Its methods are private, which the broadcast reaches because Call looks up non-public
	/// methods too.
	/// </summary>
	class Child : MonoBehaviour
	{
		public string rootNote;
		public string length;

		void newRootNoteForChildren(string rootNote)
		{
			this.rootNote = rootNote;
		}

		void newLength(string length)
		{
			this.length = length;
		}
	}

	[Fact]
	public void WeddingVowParentRelaysRootNoteAndLengthToItsChildren()
	{
		GameObject parent = new GameObject("parent");
		parent.AddComponent<md_weddingVowParent>();
		GameObject child = new GameObject("child");
		// This puts the child in the parent's children, so BroadcastMessage recurses into it.
		child.transform.SetParent(parent.transform);
		Child receiver = child.AddComponent<Child>();

		// Child has no setRootNoteOnParent, so its fields change only through what
		// md_weddingVowParent sends on.
		parent.BroadcastMessage("setRootNoteOnParent", "C#");
		parent.BroadcastMessage("setNewLengthOnParent", "0.5");
		Assert.Equal("C#", receiver.rootNote);
		Assert.Equal("0.5", receiver.length);
	}
}
