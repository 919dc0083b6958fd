using UnityEngine;

/// <summary>
/// Audio manager.
/// Sits on the object tagged "AudioManager" and plays the game's music and sounds, the clips the
/// scene gives it. Music plays only while the player has music on, sounds only while sounds are on.
/// </summary>
public class AudioManager : MonoBehaviour
{
	#region Sources and Clips
	/// <summary>
	/// Plays the music, with its clip set on looping.
	/// </summary>
	public AudioSource musicSource;

	/// <summary>
	/// Plays the sounds, and the looping sound.
	/// </summary>
	public AudioSource soundSource;

	/// <summary>
	/// Sounds played by id: the id is the index.
	/// </summary>
	public AudioClip[] sounds;

	/// <summary>
	/// Looping sounds played by id: the id is the index.
	/// </summary>
	public AudioClip[] loopSounds;

	/// <summary>
	/// One clip for each Audios.UI value, in its order.
	/// </summary>
	public AudioClip[] uiSounds;

	/// <summary>
	/// One clip for each GameSoundType value, in its order.
	/// </summary>
	public AudioClip[] gameSounds;

	/// <summary>
	/// One clip for each SOUNDS value, in its order.
	/// </summary>
	public AudioClip[] houseSounds;
	#endregion Sources and Clips

	#region Sounds
	/// <summary>
	/// Plays the sound with that id.
	/// </summary>
	/// <param name="id">Sound id.</param>
	/// <param name="volume">Volume, from 0 to 1.</param>
	public void PlaySound (int id, float volume = 1f)
	{
		Play (sounds, id, volume);
	}

	public void PlaySound (Audios.UI sound)
	{
		Play (uiSounds, (int)sound, 1f);
	}

	public void PlaySound (GameSoundType sound)
	{
		Play (gameSounds, (int)sound, 1f);
	}

	public void PlaySound (SOUNDS sound)
	{
		Play (houseSounds, (int)sound, 1f);
	}

	/// <summary>
	/// Plays the looping sound with that id until StopSound.
	/// </summary>
	/// <param name="id">Looping sound id.</param>
	public void PlaySoundLoop (int id)
	{
		if (!GameController.Instance.UserInfo.HasSounds) {
			return;
		}

		soundSource.clip = GetClip (loopSounds, id);
		soundSource.loop = true;
		soundSource.Play ();
	}

	/// <summary>
	/// Stops the sounds, the looping one with them.
	/// </summary>
	public void StopSound ()
	{
		soundSource.Stop ();
		soundSource.loop = false;
	}

	private void Play (AudioClip[] clips, int index, float volume)
	{
		if (!GameController.Instance.UserInfo.HasSounds) {
			return;
		}

		AudioClip clip = GetClip (clips, index);
		if (clip != null) {
			soundSource.PlayOneShot (clip, volume);
		}
	}

	/// <summary>
	/// Gets the clip at that index, or null, with a warning, when the scene gave none there.
	/// </summary>
	private AudioClip GetClip (AudioClip[] clips, int index)
	{
		if (clips == null || index < 0 || index >= clips.Length) {
			Debug.LogWarning ("AudioManager has no sound " + index);
			return null;
		}
		return clips [index];
	}
	#endregion Sounds

	#region Music
	/// <summary>
	/// Plays the music from its start, if the player has music on.
	/// </summary>
	public void PlayMusic ()
	{
		if (!GameController.Instance.UserInfo.HasMusic) {
			return;
		}

		musicSource.loop = true;
		musicSource.Play ();
	}

	public void StopMusic ()
	{
		musicSource.Stop ();
	}
	#endregion Music
}
