/*
 * Plays random excerpts of one of three loaded clips as grains, one instance per GameObject named
 * sound1 to sound13, with the name choosing the clip, pitch band, filter settings and volume
 * range. Start builds the AudioSource, filters and pitch table and begins a once-per-second
 * tickTock counter. Whenever nothing is playing and the object is unmuted, Update rolls a chance
 * to start a new excerpt with a random start sample, length, quantized pitch, volume and pan.
 * While an excerpt plays, Update sweeps its pan and high-pass resonance, fades it in over the
 * first quarter and out from the three-quarter mark through FadeAudioSource.StartFade, and stops
 * it at its end sample. The audMute flag gates new excerpts and is set by key toggles, the
 * staggered start read from the static sound1start, the forced fade on V, and the time limit in
 * tickTock.
 */
using UnityEngine;

public class md_shimbashi_narangba : MonoBehaviour
{
	public AudioSource aud;
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip sound3;

	/// <summary>
	/// Pitch multipliers in ascending groups of six, each group starting at a power of two from
	/// 0.125 to 8 and staying below the next, with 16 alone at the end; index ranges drawn in
	/// Update pick bands of this table.
	/// </summary>
	float[] quantizedPitches = new float[43];

	/// <summary>
	/// Length of the current excerpt in clip samples, redrawn before each play and compared with
	/// timeSamples to find the fade points and the end.
	/// </summary>
	int playTime = 44100;
	private float playTimeAsFloat;
	private int playTimeQuarter;
	private float playTimeQuarterAsFloat;
	private int playTimeThreeQuarters;
	private float playTimeThreeQuartersAsFloat;
	bool fadeSound = true;
	private bool fadeInBegun;
	private bool fadeOutBegun;
	private bool finishedFadeIn;
	/// <summary>
	/// Either "up" or "down"; it must agree with the sign of panInc, since Update flips both
	/// together at the pan limits.
	/// </summary>
	private string panDirection;
	private float panInc;

	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;

	/// <summary>
	/// The sweep direction persists across excerpts rather than being reset at each play.
	/// </summary>
	string resonanceDirection = "up";
	float resonanceInc = .00001f;
	/// <summary>
	/// While true no new excerpt starts, but one already playing runs on to its end or fade.
	/// </summary>
	bool audMute = true;
	bool canDoLog = true;

	bool testMode = false;

	int seconds = 0;
	/// <summary>
	/// An idle, unmuted object starts an excerpt when Random.Range(0, 99) returns 0, so the wait
	/// depends on frame rate: at 60 frames per second it averages about 1.65 seconds.
	/// </summary>
	int playChance = 99;
	/// <summary>
	/// True until the first excerpt plays or A is pressed; while true, Update keeps applying the
	/// staggered unmute.
	/// </summary>
	bool firstTime = true;
	int firstTimeWait = 30;
	/// <summary>
	/// Static, so shared by every instance: the seconds value at which sound1 last began an
	/// excerpt.
	/// </summary>
	static int sound1start;

	int startTime = 1;
	int clipLength;
	float resonanceMin = 1f;
	float resonanceMax = 5f;
	/// <summary>
	/// 134 * 30 = 4020 seconds, 67 minutes.
	/// </summary>
	private float endPieceAfterThisNumberOfSeconds = 134 * 30;
	/// <summary>
	/// Set by V and never cleared.
	/// </summary>
	bool forceVolumeDown = false;

	string soundName;
	int soundNameNumber;

	private float volumeMin;
	private float volumeMax;
	private float thisVolume;
	private float thisResonance;

	// Start is called before the first frame update
	void Start()
    {
        // Runs once a second, starting one second after Start, so seconds tracks real time while
        // the play chance in Update tracks frames.
        InvokeRepeating("tickTock", 1, 1);

        aud = gameObject.AddComponent<AudioSource>();

		sound1 = (AudioClip)Resources.Load("Sounds/cars-in-narangba-c#-for-grains");
		sound2 = (AudioClip)Resources.Load("Sounds/shimbashi2_mix_for_grains");
		sound3 = (AudioClip)Resources.Load("Sounds/evteno_rain_sine");

		// The name must be one of sound1 to sound13, because the clip assigned here is read for
		// its sample count just below.
		if (name == "sound1" || name == "sound3" || name == "sound5" || name == "sound7" || name == "sound9")
		{
			aud.clip = sound1;
		}
		else if (name == "sound2" || name == "sound4" || name == "sound6" || name == "sound8" || name == "sound10")
		{
			aud.clip = sound2;
		}
		else if (name == "sound11" || name == "sound12" || name == "sound13")
		{
			aud.clip = sound3;
		}

		clipLength = aud.clip.samples;

		// soundNameNumber fixes the staggered order: object n unmutes once seconds passes
		// (sound1start + 30) * (n - 1).
		if (name == "sound1") { soundNameNumber = 1; }
		if (name == "sound2") { soundNameNumber = 2; }
		if (name == "sound3") { soundNameNumber = 3; }
		if (name == "sound4") { soundNameNumber = 4; }
		if (name == "sound5") { soundNameNumber = 5; }
		if (name == "sound6") { soundNameNumber = 6; }
		if (name == "sound7") { soundNameNumber = 7; }
		if (name == "sound8") { soundNameNumber = 8; }
		if (name == "sound9") { soundNameNumber = 9; }
		if (name == "sound10") { soundNameNumber = 10; }

		if (name == "sound11") { soundNameNumber = 11; }
		if (name == "sound12") { soundNameNumber = 12; }
		if (name == "sound13") { soundNameNumber = 13; }




		quantizedPitches[0] = 0.125f;
		quantizedPitches[1] = 0.140625f;
		quantizedPitches[2] = 0.15625f;
		quantizedPitches[3] = 0.166625f;


		quantizedPitches[4] = 0.1875f;
		quantizedPitches[5] = 0.208375f;
		quantizedPitches[6] = 0.25f;
		quantizedPitches[7] = 0.28125f;
		quantizedPitches[8] = 0.3125f;
		quantizedPitches[9] = 0.33325f;
		quantizedPitches[10] = 0.375f;
		quantizedPitches[11] = 0.41675f;


		quantizedPitches[12] = 0.5f;
		quantizedPitches[13] = 0.5625f;
		quantizedPitches[14] = 0.625f;
		quantizedPitches[15] = 0.666f;
		quantizedPitches[16] = 0.75f;
		quantizedPitches[17] = 0.8335f;


		quantizedPitches[18] = 1f;
		quantizedPitches[19] = 1.125f;
		quantizedPitches[20] = 1.25f;
		quantizedPitches[21] = 1.333f;
		quantizedPitches[22] = 1.5f;
		quantizedPitches[23] = 1.667f;


		quantizedPitches[24] = 2f;
		quantizedPitches[25] = 2.25f;
		quantizedPitches[26] = 2.5f;
		quantizedPitches[27] = 2.666f;
		quantizedPitches[28] = 3f;
		quantizedPitches[29] = 3.334f;


		quantizedPitches[30] = 4f;
		quantizedPitches[31] = 4.5f;
		quantizedPitches[32] = 5f;
		quantizedPitches[33] = 5.332f;
		quantizedPitches[34] = 6f;
		quantizedPitches[35] = 6.668f;


		quantizedPitches[36] = 8f;
		quantizedPitches[37] = 9f;
		quantizedPitches[38] = 10f;
		quantizedPitches[39] = 10.664f;
		quantizedPitches[40] = 12f;
		quantizedPitches[41] = 13.336f;


		quantizedPitches[42] = 16f;



		// Both filters start disabled; Update enables them per name at each excerpt and never
		// disables them, so sound11 to sound13 play unfiltered.
		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		hpf.enabled = false;

		lpf = gameObject.AddComponent<AudioLowPassFilter>();
		lpf.enabled = false;



		volumeMin = .15f;
		volumeMax = .55f;


		aud.playOnAwake = false;
		aud.maxDistance = 5555f;
		aud.minDistance = 5555f;
		aud.loop = false;
		aud.dopplerLevel = 0f;
		// Fully 2D, so panStereo and its sweep below set the panning, not the listener's position.
		aud.spatialBlend = 0;
		aud.pitch = 1f;
		aud.reverbZoneMix = 0f;

		fadeSound = true;

		// Only sound1 starts unmuted, and testMode keeps even it muted.
		if (name == "sound1" && testMode == false)
		{
			audMute = false;
		}
		
    }

    /// <summary>
    /// Once the limit is reached, audMute is set on every later tick. Only sound1 logs minutes, so
    /// the log is not repeated per object.
    /// </summary>
    public void tickTock()
    {
        seconds++;
        if (seconds >= endPieceAfterThisNumberOfSeconds)
        {
            Debug.Log("Ending piece via audMute after " + endPieceAfterThisNumberOfSeconds.ToString() + " seconds.");
            audMute = true;
        }

        if (name == "sound1" && seconds % 60 == 0) //prints num of minutes in the first sound group(the actual sound being in the boxes themselves, these are the 'sound group' objects that oversee the individual sounds themselves)
		{
			Debug.Log("minutes: " + (seconds/60).ToString());
		}
    }




	// Update is called once per frame
	void Update()
	 {

		
		// Each toggle acts only on the matching name: keys 1 to 9 and 0 map to sound1 to sound10,
		// and I, O and P to sound11 to sound13.
		if (Input.GetKeyUp(KeyCode.Alpha1) && name == "sound1")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound1 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound1 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha2) && name == "sound2")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound2 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound2 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha3) && name == "sound3")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound3 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound3 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha4)  && name == "sound4")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound4 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound4 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha5) && name == "sound5")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound5 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound5 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha6) && name == "sound6")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound6 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound6 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha7) && name == "sound7")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound7 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound7 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha8)  && name == "sound8")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound8 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound8 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha9)  && name == "sound9")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound9 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound9 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.Alpha0) && name == "sound10")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound10 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound10 On");
			}
		}
		
		if (Input.GetKeyUp(KeyCode.I) && name == "sound11")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound11 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound11 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.O) && name == "sound12")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound12 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound12 On");
			}
		}
		if (Input.GetKeyUp(KeyCode.P) && name == "sound13")
		{
			if (audMute == false)
			{
				audMute = true;
				Debug.Log("Sound13 Off");
			}
			else
			{
				audMute = false;
				Debug.Log("Sound13 On");
			}
		}

		// Every instance handles E and A, so they mute or start all objects at once; A also clears
		// firstTime, ending the staggered start.
		if (Input.GetKeyUp(KeyCode.E))
		{
			audMute = true;
			Debug.Log("All Sounds Off");
		}
		if (Input.GetKeyUp(KeyCode.A))
		{
			firstTime = false;
			audMute = false;
			Debug.Log("All Sounds Started");
		}

		if (Input.GetKeyUp(KeyCode.V) && forceVolumeDown == false)
		{
			forceVolumeDown = true;
			Debug.Log("Force volume down initiated");
		}

		// With sound1start at 5, sound3 unmutes once seconds passes (5 + 30) * 2 = 70; sound1 has
		// factor zero. The check repeats each frame while firstTime holds, so the threshold moves
		// if sound1 starts another excerpt meanwhile.
		if(seconds > (sound1start + firstTimeWait)*(soundNameNumber - 1) && firstTime == true && testMode == false)
		{
			audMute = false;
		}

		Random.Range(0, 2);
		Random.Range(0, 2);
		Random.Range(0, 2);
		Random.Range(0, 2);

        int panDirectionDraw = Random.Range(0, 2); //used for the pan direction below.

		if (!aud.isPlaying && audMute == false && Random.Range(0, playChance) < 1)
		{
			{
				// Sounds 5 to 10 draw a fresh resonance Q from 1 to 4 each excerpt, which becomes
				// the starting point of the resonance sweep.
				if (name == "sound1" || name == "sound2")
				{
					lpf.enabled = true;
					lpf.cutoffFrequency = 400f;
					lpf.lowpassResonanceQ = 1f;
				}
				if (name == "sound3" || name == "sound4")
				{
					lpf.enabled = true;
					lpf.cutoffFrequency = 1000f;
					lpf.lowpassResonanceQ = 1f;

					hpf.enabled = true;
					hpf.cutoffFrequency = 100f;
					hpf.highpassResonanceQ = 1f;
				}
				if (name == "sound5" || name == "sound6")
				{
					lpf.enabled = true;
					lpf.cutoffFrequency = 6000f;
					lpf.lowpassResonanceQ = Random.Range(1f, 4f);//did like 2

					hpf.enabled = true;
					hpf.cutoffFrequency = 100f;
					hpf.highpassResonanceQ = Random.Range(1f, 4f);//did like 2

					aud.reverbZoneMix = 1f;
				}
				if (name == "sound7" || name == "sound8")
				{
					lpf.enabled = true;
					lpf.cutoffFrequency = 10000f;
					lpf.lowpassResonanceQ = Random.Range(1f, 4f); //did like 1.5

					hpf.enabled = true;
					hpf.cutoffFrequency = 100f;
					hpf.highpassResonanceQ = Random.Range(1f, 4f); //did like 3

					aud.reverbZoneMix = 1f;
				}
				if (name == "sound9" || name == "sound10")
				{
					hpf.enabled = true;
					hpf.cutoffFrequency = 2000f;
					hpf.highpassResonanceQ = Random.Range(1f, 4f);

					aud.reverbZoneMix = 1f;
				}
			}
			// Integer Random.Range excludes its upper bound, so sound1 and sound2 get 0.125 to
			// 0.25, sound3 and sound4 0.25 to 0.5, sound5 and sound6 0.5 to 1, sound7 and sound8 1
			// to 2, and sound9 and sound10 2 to 16; neighbouring bands share their edge value.
			if (name == "sound1" || name == "sound2")
			{
				aud.pitch = quantizedPitches[Random.Range(0, 7)];
			}
			if (name == "sound3" || name == "sound4")
			{
				aud.pitch = quantizedPitches[Random.Range(6, 13)];
			}
			if (name == "sound5" || name == "sound6")
			{
				aud.pitch = quantizedPitches[Random.Range(12, 19)];
			}
			if (name == "sound7" || name == "sound8")
			{
				aud.pitch = quantizedPitches[Random.Range(18, 25)];
			}
			if (name == "sound9" || name == "sound10")
			{
				aud.pitch = quantizedPitches[Random.Range(24, quantizedPitches.Length)];
			}

            //this last batch was for the third single sound, i.e. grain group three, that's outgoing wal sound(imported from c# project)
            //these are repeated lines of what's above with some changes
			if(name == "sound11")
			{
				// sound11 spans 0.125 to 0.5 and sound12 0.5 to 1, while sound13 starts at index
				// 19, giving 1.125 to 2.
				aud.pitch = quantizedPitches[Random.Range(0, 13)];
				
			}
			if(name == "sound12")
			{
				aud.pitch = quantizedPitches[Random.Range(12, 19)];
			}
			if(name == "sound13")
			{
				aud.pitch = quantizedPitches[Random.Range(19, 25)];
			}


			fadeInBegun = false;
			fadeOutBegun = false;

			// 882000 samples is 20 seconds at 44100 Hz; sounds 1 to 4 replace this draw with 20 to
			// 60 seconds, while the rest may run up to the whole clip.
			playTime = Random.Range(882000, clipLength);

			if(name == "sound1" || name == "sound2" || name == "sound3" || name == "sound4")
			{
				playTime = Random.Range(882000, 2646000);
			}
	

			// With clipLength 5,000,000 and playTime 1,000,000 the start falls from 1 to
			// 3,998,998, keeping the excerpt inside the clip; the check below trims the length
			// when it would run past the end.
			startTime = Random.Range(1, clipLength - (playTime + 1));
			if (startTime + playTime > clipLength)
			{
				playTime = clipLength - startTime;
			}


			playTimeAsFloat = (float)playTime / aud.clip.frequency;
			playTimeQuarter = playTime / 4;
			// Divided as floats, so the fades last the whole quarter, not whole seconds.
			playTimeQuarterAsFloat = (float)playTimeQuarter / aud.clip.frequency;

			// Dividing by pitch gives the heard duration: a quarter of 441000 samples is 10
			// seconds at 44100 Hz, which at pitch 0.5 lasts 20 seconds.
			playTimeQuarterAsFloat /= aud.pitch;


			// Sample offset from startTime where the fade-out begins; it reuses the quarter
			// duration, so the fade ends near the last sample.
			playTimeThreeQuarters = playTimeQuarter * 3;
			playTimeThreeQuartersAsFloat = playTimeThreeQuarters / aud.clip.frequency;

			playTimeThreeQuartersAsFloat /= aud.pitch;


			if (name == "sound11" || name == "sound12" || name == "sound13")
				volumeMax = .55f * .5f;

			if (name == "sound9" || name == "sound10")
			{
				volumeMax = .45f;
			}


			// This is both the fade-in target and the value the fade-in completion check compares
			// against.
			thisVolume = Random.Range(volumeMin, volumeMax);


			if (name == "sound1" || name == "sound2")
			{
				thisVolume = volumeMax;
			}

			aud.volume = 0f;

			// The sweep starts at a random position, and its direction comes from panDirectionDraw,
			// drawn earlier this frame.
			aud.panStereo = Random.Range(-1f, 1f);

			if (panDirectionDraw == 0)
			{
				panDirection = "up";
			}
			else if (panDirectionDraw == 1)
			{
				panDirection = "down";
			}

			if (panDirection == "up")
			{
				panInc = .0001f;
			}
			else if (panDirection == "down")
			{
				panInc = -.0001f;
			}

			// The end and fade checks below measure from this same start sample.
			aud.timeSamples = startTime;
			aud.Play();

			// Set just before it is read, so every excerpt start writes the log below.
			canDoLog = true;

			if (name == "sound1")
			{
				sound1start = seconds;
			}

			if (firstTime == true)
			{
				Debug.Log(name + " playing for first time, at: " + seconds.ToString() + " seconds");
				firstTime = false;
			}

			if (canDoLog == true)
			{
				canDoLog = false;

				string clipSamples = aud.clip.samples.ToString();
				string clipSeconds = (aud.clip.samples / aud.clip.frequency).ToString();
				string clipMinutes = (aud.clip.samples / aud.clip.frequency / 60).ToString(); //clip minutes length
				string clipSecondsPastMinutes = ((aud.clip.samples / aud.clip.frequency) % 60).ToString();//clip seconds length(after subtracting clip minutes, say 5:12, so 5 minutes then 12 seconds)
				string startSamples = startTime.ToString(); //start at (in samples), will be converted to seconds, minutes, seconds just below
				string startSeconds = (startTime / aud.clip.frequency).ToString();
				string startMinutes = (startTime / aud.clip.frequency / 60).ToString(); //start minutes length
				string startSecondsPastMinutes = ((startTime / aud.clip.frequency) % 60).ToString();//start seconds length(after subtracting start minutes, say 18:02, so 18 minutes then 2 seconds)
				string playSamples = playTime.ToString();
				string playSeconds = (playTime / aud.clip.frequency).ToString();
				string pitch = aud.pitch.ToString();
				string pitchedPlaySeconds = (playTime / aud.clip.frequency / aud.pitch).ToString();
				string pitchedPlayMinutes = (playTime / aud.clip.frequency / aud.pitch / 60).ToString();
				string pitchedPlaySecondsPastMinutes = ((playTime / aud.clip.frequency / aud.pitch) % 60).ToString();
				Debug.Log(name + " playing " + aud.clip + ", which is " + clipSamples + 
				" samples long, which is " + clipSeconds + " seconds long or " +
				clipMinutes + " minutes and " + clipSecondsPastMinutes + " seconds long. " + 

				"It  starts at " + startSamples + " samples, which is " + startSeconds + 
				" seconds in from start, or " + startMinutes + " minutes and " + 
				startSecondsPastMinutes + " seconds, playing for " + playSamples + " samples, which is " +
				playSeconds + " seconds at regular pitch, but it's playing at pitch " +
				pitch + ", which means it'll play for " + pitchedPlaySeconds + " seconds, which is " +

				pitchedPlayMinutes + "minutes and " + pitchedPlaySecondsPastMinutes + " seconds");
			}
		}


		//while this sound is playing, pan it back/forth rhythmically
		if (aud.isPlaying == true)
		{

			// timeSamples advances faster at higher pitch, so this stop point is reached sooner in
			// real time.
			if (aud.timeSamples >= startTime + (playTime - 1))
			{
				aud.Stop();
				aud.volume = 0f;
			}


			// At 0.0001 per frame a sweep from -1 to 1 takes 20,000 frames, about 5.5 minutes at
			// 60 frames per second.
			aud.panStereo += panInc;

			if (panDirection == "up" && aud.panStereo >= 1)
			{
				panInc *= -1f;
				panDirection = "down";
			}
			else if (panDirection == "down" && aud.panStereo <= -1)
			{
				panInc *= -1f;
				panDirection = "up";
			}

			// Only sound5 to sound13 sweep, and only after the fade-in has reached its target
			// while not forced down or muted.
			if (name != "sound1" && name != "sound2" && name != "sound3" && name != "sound4" && finishedFadeIn == true && forceVolumeDown == false && audMute == false)//no point for 1 & 2 after they reach max res, they're set to lowpass though
			{
				//since the previous part is about coloring the sound, we could here apply a constantly sweeping resonance...
				hpf.highpassResonanceQ += resonanceInc;

				// Bounces between 1 and 5; at 0.00001 per frame one leg takes 400,000 frames.
				if (resonanceDirection == "up" && hpf.highpassResonanceQ >= resonanceMax)
				{
					resonanceInc *= -1f;
					resonanceDirection = "down";
				}
				else if (resonanceDirection == "down" && hpf.highpassResonanceQ <= resonanceMin)
				{
					resonanceInc *= -1f;
					resonanceDirection = "up";
				}
			}


			/////for fadeIn/Out part
			if (fadeSound == true)
			{
				// fadeInBegun keeps the fade-in from restarting on later frames of the first
				// quarter.
				if (aud.timeSamples <= startTime + playTimeQuarter && fadeInBegun == false)
				{
					StartCoroutine(FadeAudioSource.StartFade(aud, playTimeQuarterAsFloat, thisVolume));

					fadeInBegun = true;
					fadeOutBegun = false;
				}

				// finishedFadeIn is what enables the resonance sweep above.
				if (aud.timeSamples > startTime + playTimeQuarter && fadeInBegun == true && aud.volume >= thisVolume)
				{
					finishedFadeIn = true;
				}

				//and while it's going, force it down, like a 60 second fadeout when forceVolumeDown is initiated, no matter where it is in the clip
				if (aud.timeSamples > startTime + playTimeThreeQuarters && fadeOutBegun == false)
				{
					// Clearing finishedFadeIn halts the resonance sweep during the fade-out.
					StartCoroutine(FadeAudioSource.StartFade(aud, playTimeQuarterAsFloat, 0f));
					finishedFadeIn = false;
					fadeOutBegun = true;
					fadeInBegun = false;
				}

				if (forceVolumeDown == true)
				{
					// A 60-second fade to zero is started on each frame while forced down; muting
					// blocks new excerpts, and the source stops at volume 0.0001 or below.
					StartCoroutine(FadeAudioSource.StartFade(aud, 60f, 0f));

					fadeOutBegun = true;
					audMute = true;

					if (aud.volume <= .0001)
					{
						aud.Stop();
					}
				}

				//feels the need to add this bit, but not positive which aspect of fade is being double-tapped...
				//in light of evteno's report(last bit of first recording) I guess this is some kind of fail-safe
				if (fadeOutBegun == true && aud.volume <= 0f)
				{
					// Clearing both fade flags lets the next excerpt begin with a fresh fade-in.
					aud.Stop();
					aud.volume = 0f;
					fadeOutBegun = false;
					fadeInBegun = false;
				}
			}
		}
	} //update
}
