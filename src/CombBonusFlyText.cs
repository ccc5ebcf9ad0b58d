/*
 * Shows a floating combo-bonus label. StartCombBonusFlyText places it at the screen position of
 * target, sets full opacity and takes the text from PlayerPrefs. After that, LateUpdate fades it,
 * turns it to the camera's rotation and moves it upward each frame. Start must have run first so
 * that the Text exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombBonusFlyText : MonoBehaviour
{
    Text damageText;
    /// <summary>
    /// Starts at 0, so the label stays invisible until StartCombBonusFlyText sets it to 1.
    /// </summary>
    private float alpha;
    private float alpha2;
    public Transform target;
    Vector3 screenPoint;

    /// <summary>
    /// a, b and c are the red, green and blue of the text colour.
    /// </summary>
    [SerializeField, RangeAttribute(0.0f, 1.0f), Header("【カラーa】")]
    private float a;
    [SerializeField, RangeAttribute(0.0f, 1.0f), Header("【カラーb】")]
    private float b;
    [SerializeField, RangeAttribute(0.0f, 1.0f), Header("【カラーc】")]
    private float c;

    [SerializeField, Header("【テキストが消えるスピード】")]
    float fadeOutSpeed = 3.5f;
    [SerializeField, Header("【テキスト動くスピード】")]
    float fadeUpSpeed = 150;

    void Start()
    {
        damageText = this.GetComponentInChildren<Text>();
    }


    void LateUpdate()
    {
        //テキストが消えるスピードを決める
        alpha -= fadeOutSpeed * Time.deltaTime;
        // With fadeOutSpeed 3.5, alpha falls from 1 to 0 in about 0.29 s, and it keeps falling
        // after that.
        damageText.color = new Color(a, b, c, alpha);

        //常にカメラ方向に向く
        transform.rotation = Camera.main.transform.rotation;
        transform.position += Vector3.up * fadeUpSpeed * Time.deltaTime;
    }

    public void StartCombBonusFlyText()
    {
        alpha = 1f;
        screenPoint = Camera.main.WorldToScreenPoint(target.position);
        // The screen point is used directly as the position, with z forced to 0.
        transform.position = new Vector3(screenPoint.x, screenPoint.y, 0);

        //ポイントの受け渡し
        int _CombBonus = PlayerPrefs.GetInt("CombBonusFlyTextKey");
        // A missing key reads as 0, which gives "combo+0".
        damageText.text = "combo+" + _CombBonus;
    }
}


/**************************************************
 * 
 *                                      参照
 * 
 * *************************************************
 * 
 * [アセットストアUnityちゃんプロ技シリーズ]演出授業その２ダメージ+1,2,3テキスト
 * 
 * **************************************************
 * [テキストが動く方向]
 * https://www.sejuku.net/lesson-unity/new-course/primary/1-2-8
 * **************************************************/
