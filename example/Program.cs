// The host's part, which the engine does for the piece: builds the objects sound1 to sound13 and
// runs frames in real time, about 60 a second, until Ctrl+C. A key typed in the terminal is
// released in the next frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

FrameDriver driver = new FrameDriver();
for (int i = 1; i <= 13; i++)
{
	GameObject sound = new GameObject("sound" + i);
	sound.AddComponent<md_shimbashi_narangba>();
	driver.objects.Add(sound);
}

Stopwatch clock = Stopwatch.StartNew();
double lastFrame = 0;
while (true)
{
	List<KeyCode> released = new List<KeyCode>();
	while (Console.KeyAvailable)
	{
		KeyCode key = (KeyCode)char.ToLower(Console.ReadKey(true).KeyChar);
		if (Enum.IsDefined(key))
		{
			released.Add(key);
		}
	}
	double now = clock.Elapsed.TotalSeconds;
	driver.RunFrame((float)(now - lastFrame), released.ToArray());
	lastFrame = now;
	Thread.Sleep(1000 / 60);
}
