/*
 * Stores a button's on-state and off-state sprites and has no behaviour of its own.
 */
using UnityEngine;

public class buttonComponent : MonoBehaviour
{
    public Sprite OnState;
    public Sprite OffState;
}
