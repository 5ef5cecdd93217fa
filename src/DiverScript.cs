/*
 * Holds readyForTrick, which decides whether a rock hit counts.
 */
using UnityEngine;

public class DiverScript : MonoBehaviour
{
    public bool readyForTrick;
}
