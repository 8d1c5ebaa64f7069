/*
 * An empty MonoBehaviour with no members of its own.
 */
using UnityEngine;

[System.Serializable]
public class Coroutiner : MonoBehaviour {
}
