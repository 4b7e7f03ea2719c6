using UnityEngine;

/// <summary>
/// Small helpers shared by the menu and the HUD.
/// </summary>
public static class Methods
{
	public static void pauseGame()
	{
		Time.timeScale = 0f;
	}

	public static void resumeGame()
	{
		Time.timeScale = 1f;
	}

	public static void UpdateText(TextMesh text, string value)
	{
		text.text = value;
	}

	public static void playSound(AudioSource sound)
	{
		sound.Play();
	}

	public static void playMusic(AudioSource music)
	{
		music.Play();
	}

	public static void stopMusic(AudioSource music)
	{
		music.Stop();
	}
}
