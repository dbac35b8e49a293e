/*
 * Plays a track as a gapless chain of segments by alternating two AudioSources. Each segment is
 * scheduled on the DSP clock to start exactly when the previous one ends. Play starts the "intro"
 * segment and queues the next one. OnAudioFilterRead, on the audio thread, flags when the current
 * end time passes. Update then promotes the queued segment and schedules its follower on the other
 * source.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public AudioSource audioSource1;
    public AudioSource audioSource2;
    private List<Track> tracks;
    private Track currTrack;
    private Queue<AudioSource> audioSources;

    // curr_end + _________ = next_end

    private TrackSegment currSegment;
    private double currSegmentEndTime;
    
    private TrackSegment nextSegment;
    private double nextSegmentEndTime;
    
    private bool isPlaying;

    private bool isPreviousTrackOver;

    private void Awake()
    {
        tracks = new List<Track>(GetComponentsInChildren<Track>());
        audioSources = new Queue<AudioSource>();
        audioSources.Enqueue(audioSource1);
        audioSources.Enqueue(audioSource2);
        isPlaying = false;
        isPreviousTrackOver = false;
    }

    private void Update()
    {
        // The promotion runs on the main thread because Unity's AudioSource calls are not meant
        // for the audio thread; the flag bridges the two threads.
        if (isPreviousTrackOver)
        {
            currSegment = nextSegment;
            currSegmentEndTime = nextSegmentEndTime;
            LoadNextTrackSegment(GetOpenAudioSource());
            isPreviousTrackOver = false;
        }
    }

    private void OnAudioFilterRead(float[] data, int channels)
    {
        if (AudioSettings.dspTime > currSegmentEndTime && isPlaying)
        {
            isPreviousTrackOver = true;
        }
    }

    public void Play()
    {
        LoadTrackSegment("intro", GetOpenAudioSource());
        LoadNextTrackSegment(GetOpenAudioSource());
        isPlaying = true;
    }

    public void LoadTrack(string name)
    {
        audioSource1.Stop();
        audioSource2.Stop();
        // First throws if no child Track has that name.
        currTrack = tracks.First(t => t.trackName == name);
    }

    private void LoadTrackSegment(string tag, AudioSource audioSource)
    {
        currSegment = currTrack.GetSegmentWithTag(tag);
        audioSource.clip = currSegment.clip;
        // End time on the DSP clock: a 12 s intro started at dspTime 100 ends at 112.
        currSegmentEndTime = currSegment.clip.length + AudioSettings.dspTime;
        audioSource.Play();
    }

    private void LoadNextTrackSegment(AudioSource audioSource)
    {
        nextSegment = currTrack.GetSegmentWithTag(currSegment.nextSegment);
        audioSource.clip = nextSegment.clip;
        // Example: the current segment ends at 112 and the next clip is 8 s, so the next one plays
        // from 112 and ends at 120.
        nextSegmentEndTime = currSegmentEndTime + nextSegment.clip.length;
        audioSource.PlayScheduled(currSegmentEndTime);
    }

    public void Destroy()
    {
        Debug.Log("Destroyed");
        audioSource1.Stop();
        audioSource2.Stop();
        Destroy(gameObject);
    }

    private AudioSource GetOpenAudioSource()
    {
        // Rotating the two-item queue alternates the sources: A, B, A, B and so on.
        AudioSource result = audioSources.Dequeue();
        audioSources.Enqueue(result);
        return result;
    }
}
