/*
 * Holds a named list of audio segments. GetSegmentWithTag returns the first segment whose tag
 * matches, and LINQ First throws InvalidOperationException when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Track : MonoBehaviour {

    public List<TrackSegment> trackSegments;
    public string trackName;

    public TrackSegment GetSegmentWithTag(string tag)
    {
        return trackSegments.First(s => s.tag == tag);
    }

}

[Serializable]
public class TrackSegment {
    public AudioClip clip;
    public string tag;
    public string nextSegment;
}
