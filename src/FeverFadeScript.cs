using UnityEngine;

/// <summary>
/// The fade of fever mode. DebugObjctScript reaches it only through SendMessage.
/// </summary>
public class FeverFadeScript : MonoBehaviour
{
}
