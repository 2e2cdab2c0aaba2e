/*
 * Keeps game settings and run state in one lazily created shared object, which reads its three
 * volume levels from PlayerPrefs on first access and writes them back on Save.
 */
using UnityEngine;

public class PlayOptions{

    private static PlayOptions Instance;
    public int menuInt, level, levelCount, maxFlares, score;
    public float sound, music, ambient;
    public bool infiniteMode;

	public PlayOptions()
	{
	}

    public static PlayOptions Get()
    {
        if (Instance == null)
        {
            Instance = new PlayOptions();
            // Load runs only here, so later Get calls reuse the values already in memory.
            Instance.Load();
        }

        return Instance;
    }

    public void Load()
	{
        sound = PlayerPrefs.GetFloat("sound");
        music = PlayerPrefs.GetFloat("music");
        ambient = PlayerPrefs.GetFloat("ambient");

        // GetFloat returns 0 for missing keys, so zero sound and music count as unset and all
        // three volumes become 0.5.
        if (sound == 0 && music == 0)
        {
            ambient = music = sound = 0.5f;
        }
    }

	public void Save()
	{
        PlayerPrefs.SetFloat("music", music);
        PlayerPrefs.SetFloat("sound", sound);
        PlayerPrefs.SetFloat("ambient", ambient);
    }
	
}
