using UnityEngine;

/// <summary>
/// Tutorial hook that Blink and GMEE hold a reference to; nothing calls a member of it.
/// </summary>
public class TutorialController : MonoBehaviour
{
}
