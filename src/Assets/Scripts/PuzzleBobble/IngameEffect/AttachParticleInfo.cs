/*
 * Holds a particle object with duration, stop time and delay values as serializable Unity data.
 */
using System;
using UnityEngine;

[Serializable]
public class AttachParticleInfo
{
    public GameObject objParticle;
    public float fDuration = 0f;
    public float fStopTime = 0f;
    public float fDelay = 0f;
}
