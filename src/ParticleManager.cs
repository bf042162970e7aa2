/*
 * Plays the attached particle system at a per-category position and size. ChangeArt calls
 * SpawnParticles with the current category.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public static ParticleManager instance;
    public System.Collections.Generic.List<Vector3> SpawnPositions;
    public System.Collections.Generic.List<float> SpawnSizes;

    [System.NonSerialized]
    public ParticleSystem currentParticleSystem;

    [System.NonSerialized]
    public Transform ParticleSystemPosition;

    void Awake()
    {
        instance = this;
        currentParticleSystem = GetComponent<ParticleSystem>();
        ParticleSystemPosition = this.transform;
    }

    /// <summary>
    /// Index -1 replays at the last position and scale, and an index past SpawnPositions does
    /// nothing. SpawnSizes must be at least as long as SpawnPositions; the size is applied to all
    /// three axes.
    /// </summary>
    public static void SpawnParticles(int index)
    {
        if (index == -1)
        {
            instance.currentParticleSystem.Play();
            return;
        }
        if (index >= instance.SpawnPositions.Count)
        {
            return;
        }

        instance.ParticleSystemPosition.position = instance.SpawnPositions[index];
        instance.transform.localScale = new Vector3(instance.SpawnSizes[index], instance.SpawnSizes[index], instance.SpawnSizes[index]);

        instance.currentParticleSystem.Play();
    }
}
