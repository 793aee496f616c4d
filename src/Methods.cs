using UnityEngine;

public class Methods {

	/** Shuffles the array in place */
	public static void Shuffle(int[] array) {
		for(int i = array.Length - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			int temp = array[i];
			array[i] = array[j];
			array[j] = temp;
		}
	}

	/** A random number from min to max, both included */
	public static int getRandomNumber(int min, int max) {
		return Random.Range(min, max + 1);
	}

	public static bool isPaused() {
		return Time.timeScale == 0f;
	}

	public static void pauseGame() {
		Time.timeScale = 0f;
	}

	public static void resumeGame() {
		Time.timeScale = 1f;
	}

	/** Plays only while sound is switched on */
	public static void playSound(AudioSource src) {
		if(PreferenceManager.getSoundStatus())
			src.Play();
	}

	public static void stopSound(AudioSource src) {
		src.Stop();
	}
}
