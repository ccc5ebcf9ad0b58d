// Stand-in for CRI ADX2's CriAtomSource (a sound device): no sound. It keeps whether it plays,
// which cue, and the last value of each AISAC control.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomSource : MonoBehaviour
{
    public enum Status { Stop, Playing }

    readonly Dictionary<string, float> aisac = new Dictionary<string, float>();

    public string cueSheet;
    public string cueName;

    public Status status { get; private set; }

    public void Play() => status = Status.Playing;
    public void Stop() => status = Status.Stop;
    public void SetAisac(string controlName, float value) => aisac[controlName] = value;
    public float GetAisac(string controlName) => aisac[controlName];
}
