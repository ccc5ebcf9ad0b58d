using UnityEngine;

/// <summary>
/// The player of the game scene. DebugObjctScript reaches it only through SendMessage.
/// </summary>
public class PlayerController : MonoBehaviour
{
}
