/*
 * Plays the inspector's audio sources as a looping playlist that follows GlobalData's game music
 * switch and shared volume. Each frame it handles sourceNumber being changed from outside, moves
 * on when the current source stops, wraps to the first source after the last, and keeps the volume
 * in step.
 */
using UnityEngine;

public class PlayAudioGame : MonoBehaviour
{
    public AudioSource[] audioSource;
    public int sourceNumber;
    int sourceQuantity;
    int currentNumber;
    public float volume = 0.5f;
    public bool musicOn = true;

    void Start()
    {
        // If GlobalData.Instance is missing, the error is logged and the inspector values are used
        // instead.
        try
        {
            volume = GlobalData.Instance.musicVolume;
            musicOn = GlobalData.Instance.musicGame;
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
        // The count is taken once here, so the playlist does not include sources added to the
        // array later.
        sourceQuantity = audioSource.Length;
        if (sourceQuantity != 0 && sourceNumber <= sourceQuantity - 1 && musicOn)
        {
            audioSource[sourceNumber].Play();
            audioSource[sourceNumber].volume = volume;
        }
    }

    void Update()
    {
        try
        {
            volume = GlobalData.Instance.musicVolume;
            musicOn = GlobalData.Instance.musicGame;
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
        if (sourceQuantity != 0)
        {
            if (sourceNumber != currentNumber)
            {
                // An index outside the array is undone by restoring the last valid one.
                if (sourceNumber > sourceQuantity - 1 || sourceNumber < 0)
                {
                    sourceNumber = currentNumber;
                }
                else
                {
                    audioSource[currentNumber].Stop();
                    currentNumber = sourceNumber;
                    if (musicOn)
                    {
                        audioSource[sourceNumber].Play();
                        audioSource[sourceNumber].volume = volume;
                    }
                }
            }
            // A source that has stopped, whether it ended or was switched off, advances the index.
            // With three sources, index 2 wraps to 0.
            if (!audioSource[sourceNumber].isPlaying)
            {
                if (sourceNumber < sourceQuantity - 1)
                {
                    sourceNumber++;
                    if (musicOn)
                    {
                        audioSource[sourceNumber].Play();
                        audioSource[sourceNumber].volume = volume;
                    }
                }
                else
                {
                    sourceNumber = 0;
                    if (musicOn)
                    {
                        audioSource[sourceNumber].Play();
                        audioSource[sourceNumber].volume = volume;
                    }
                }
            }
            else
            {
                if (audioSource[sourceNumber].volume != volume)
                {
                    audioSource[sourceNumber].volume = volume;
                }
                // Switching music off stops the source. While it is off, the index moves on one
                // step per frame, and playback resumes at whichever source it has reached.
                if (!musicOn)
                {
                    audioSource[sourceNumber].Stop();
                }
            }
        }
    }
}
