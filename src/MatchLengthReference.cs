/*
 * Holds one public match length value for other code to set or read.
 */
using UnityEngine;

public class MatchLengthReference : MonoBehaviour
{
    public int matchLength;
}
