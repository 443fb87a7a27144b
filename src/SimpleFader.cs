using UnityEngine;

/// <summary>
/// Only named by a GameController field.
/// </summary>
public class SimpleFader : MonoBehaviour
{
}
