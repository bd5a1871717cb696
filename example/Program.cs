using UnityEngine;

/// <summary>
/// Does the engine's part for one level: builds it, runs frames, taps to play, holds a finger on the
/// joystick pushed forward, and runs until the dog catches the cat.
/// </summary>
public static class Program
{
	const float frame = 1 / 30f;

	public static void Main()
	{
		Level level = new Level();
		Host.Step(frame);
		System.Console.WriteLine("Prompt at the start: " + level.prompt.text);
		for (int i = 0; i < 10; i++) Host.Step(frame);
		System.Console.WriteLine("Prompt before the tap: " + level.prompt.text);

		Level.Touch(400, 240, TouchPhase.Ended);
		Host.Step(frame);
		System.Console.WriteLine("Prompt after the tap: " + level.prompt.text + " (start UI shown: " + level.startUI.activeSelf + ")");

		Host.Step(frame);
		Level.Touch(160, 144, TouchPhase.Began);
		Host.Step(frame);
		int frames = 0;
		while (!level.caughtUI.activeSelf && frames < 900)
		{
			Level.Touch(160, 194, TouchPhase.Moved);
			Host.Step(frame);
			if (++frames % 15 == 0)
				System.Console.WriteLine("t=" + Time.time.ToString("F1") + "s cat " + level.cat.transform.position + " dog " + level.dog.transform.position);
		}
		for (int i = 0; i < 30; i++) Host.Step(frame);

		System.Console.WriteLine("Caught: " + level.caughtUI.activeSelf + " after " + frames + " frames");
		System.Console.WriteLine("Score: " + level.score.text);
		System.Console.WriteLine("Fish bones: " + level.fish.text);
		System.Console.WriteLine("High score saved: " + PlayerPrefs.GetInt("HighScore"));
	}
}
