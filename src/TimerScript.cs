/*
 * Counts down from the minute and seconds set in the Inspector and shows the time as mm:ss. At
 * zero it clears the ad-reward count and hides the off button.
 */
using UnityEngine.UI;
using UnityEngine;

public class TimerScript : MonoBehaviour
{
    [SerializeField]
    private int minute;
    [SerializeField]
    private float seconds = 0;
    [SerializeField, Header("UI_01_Close")]
    private GameObject _OffButton;

    //合計時間
    private float totalTime;
    //前回更新した秒
    private float oldSeconds;
    //tmpを使う場合はTextMeshProUGUI

    private Text timerText;

    private void Start()
    {
        //合計時間＝分数＊60＋秒数
        totalTime = minute * 60 + seconds;
        oldSeconds = 0;
        timerText = GetComponentInChildren<Text>();
    }

    /// <summary>
    /// The fields themselves hold the remaining time. Each frame rebuilds the total, subtracts the
    /// frame time and splits it back into minutes and seconds. E.g. 125.4 s gives minute 125/60 = 2
    /// and seconds 5.4, shown as 02:05. The text is rewritten only when the whole-second part
    /// changes.
    /// </summary>
    void Update()
    {
        //合計時間＝分数＊60＋秒数
        totalTime = minute * 60 + seconds;

        //時間をカウントダウン
        totalTime -= Time.deltaTime;

        //分数計算
        minute = (int)totalTime / 60;

        //秒数計算
        seconds = totalTime - minute * 60;

        //見やすいように変えてる　　　
        if ((int)seconds != (int)oldSeconds)
        {
            timerText.text = minute.ToString("00") + ":" + ((int)seconds).ToString("00");
        }
        oldSeconds = seconds;

        //0秒以下になったとき
        if (totalTime <= 0)
        {
            //キープしていたint型キー名のリワード数を0にする。
            PlayerPrefs.SetInt("AdReWardNumberKey", 0);
            _OffButton.SetActive(false);
        }
    }
    /// <summary>
    /// The countdown restarts at 0:10 from the next frame.
    /// </summary>
    public void onTimerReset()
    {
        minute = 0;
        seconds = 10;
    }
}
