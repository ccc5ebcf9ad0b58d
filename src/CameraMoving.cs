/*
 * Runs a timed camera sequence and uses the slider value as a signal that other scripts poll:
 * 0.0001 while the camera is up, and 0 once it is back down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraMoving : MonoBehaviour
{
    public GameObject _SlideMeter;
    //アニメーションで使う値保存
    private float _SlideLevel;

    private Animation _CameraAnimation;
    private Slider _Slider;

    // Start is called before the first frame update
    void Start()
    {
        _Slider = _SlideMeter.GetComponent<Slider>();
        _CameraAnimation = GetComponent<Animation>();
    }



    public void ValueCameraMove()
    {
        // Only an exact value of 1 starts the sequence.
        if (_Slider.value == 1)
        {
            StartCoroutine(CameraMove());
        }
    }

    /// <summary>
    /// Timeline: a 1.2 s wait, then the top animation and value 0.0001; 10 s later the bottom
    /// animation; 1 s after that value 0, about 12.2 s in all.
    /// </summary>
    IEnumerator CameraMove()
    {
        yield return new WaitForSeconds(1.2f);
        _CameraAnimation.Play("CameraTop@Animation");

        /*←値を変更するアニメーションもあるから、値は上と同じにする*/
        _Slider.value = 0.0001f;

        yield return new WaitForSeconds(10.0f);
        _CameraAnimation.Play("CameraBottom@Animation");
        yield return new WaitForSeconds(1.0f);
        /*スライダーの値をゼロにする*/
        _Slider.value = 0;

    }
}
