using UnityEngine;

/// <summary>
/// The marker CameraPointer turns towards; named by a GameController field.
/// </summary>
public class Pointer : MonoBehaviour
{
}
