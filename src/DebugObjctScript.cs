/*
 * Holds references to the camera, player and fade objects. StartFeverMode sends CameraMove,
 * FeverStart and FadeMethod to their components in that order.
 */
using UnityEngine;

//カメラを動かす、フェーバーモード開始メッソドを
//実行するスクリプト
//!!!作ったげーむと環境が違うので使わない
public class DebugObjctScript : MonoBehaviour
{
    [SerializeField]
    private GameObject _Camera;
    [SerializeField]
    private GameObject _Player;
    [SerializeField]
    private GameObject _Fade;


    private CameraMoving _CameraMoving;             //スライドのColorを変更するブログラム
    private PlayerController _PlayerController;     //FeverStart();メソットを入れるブログラム
    private FeverFadeScript _FeverFadeScript;       //フィーバー開始メソドを入れるブログラム

    /// <summary>
    /// The Inspector limits _RunSpeed to 1–15 and _JumpSpeed to 3–15; neither value is read in this
    /// class.
    /// </summary>
    [SerializeField, RangeAttribute(1, 15), Header("【移動速度】")]
    private float _RunSpeed = 5.0f;

    [SerializeField, RangeAttribute(3, 15), Header("【ジャンプ力】")]
    private float _JumpSpeed = 9.0f;


    // Start is called before the first frame update
    void Start()
    {
        _CameraMoving = _Camera.GetComponent < CameraMoving >();
        _PlayerController = _Player.GetComponent<PlayerController>();
        _FeverFadeScript = _Fade.GetComponent<FeverFadeScript>();
    }

    void StartFeverMode()
    {
        // With DontRequireReceiver, a target that has no method of that name is skipped without an
        // error, so the three sends run in order without throwing.
        _CameraMoving.SendMessage("CameraMove", null, SendMessageOptions.DontRequireReceiver);
        _PlayerController.SendMessage("FeverStart", null, SendMessageOptions.DontRequireReceiver);
        _FeverFadeScript.SendMessage("FadeMethod", null, SendMessageOptions.DontRequireReceiver);
    }

}
