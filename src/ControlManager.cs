/*
 * Shares a jump flag and the jump height and distance multipliers.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour
{
    public bool jump;
    public float jumpMultiplier;
    public float distanceMultiplier;
}
