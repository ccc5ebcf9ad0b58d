/*
 * Plays this object's CriAtomSource when the event method is called.
 */
using UnityEngine;

public class SePlayResult : MonoBehaviour {

    public void EventResultSe()
    {
        CriAtomSource _Se = (CriAtomSource)this.GetComponent("CriAtomSource");

        _Se.Play();
    }
}
