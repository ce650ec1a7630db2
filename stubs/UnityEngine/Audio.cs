// Stand-in for the Unity engine's audio, which these machines don't have. There is no audio
// device: a playing source only keeps its position. See README.md.
using System;
using System.IO;
using NAudio.Wave;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Samples per channel.
		public int samples { get; internal set; }
		public int frequency { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float panStereo;
		public bool loop;
		public bool playOnAwake;
		public float minDistance;
		public float maxDistance;
		public float dopplerLevel;
		public float spatialBlend;
		public float reverbZoneMix;

		double position;

		public bool isPlaying { get; private set; }

		public int timeSamples
		{
			get { return (int)position; }
			set { position = value; }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		// Moves a playing source on by one frame, and stops it at the clip's end.
		internal void Advance(float deltaTime)
		{
			if (!isPlaying)
			{
				return;
			}
			position += deltaTime * clip.frequency * pitch;
			if (position >= clip.samples)
			{
				position = clip.samples;
				isPlaying = false;
			}
		}
	}

	public class AudioHighPassFilter : Behaviour
	{
		public float cutoffFrequency;
		public float highpassResonanceQ;
	}

	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency;
		public float lowpassResonanceQ;
	}

	public static class Resources
	{
		// The clip at Resources/<path>.wav in the program's output folder.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			using (WaveFileReader reader = new WaveFileReader(file))
			{
				return new AudioClip
				{
					name = Path.GetFileNameWithoutExtension(file),
					samples = (int)(reader.Length / reader.WaveFormat.BlockAlign),
					frequency = reader.WaveFormat.SampleRate
				};
			}
		}
	}
}
