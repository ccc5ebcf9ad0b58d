/*
 * Shares the score with a screenshot. _share reads PlayGameResultKey and starts Share, which
 * captures the screen and waits for the end of the frame plus one more second. It then builds the
 * post text and store links and passes text, links and image path to SocialConnector.Share.
 */
using UnityEngine;
using System.Collections;

namespace SocialConnector
{
    /// <summary>
    /// スコアをスクリーンショット付きでシェアする
    /// </summary>
    public class ShareController1 : MonoBehaviour {

        /// <summary>
        /// Set only by _share. Calling Share directly uses the previous value, or 0 if _share never
        /// ran.
        /// </summary>
        private int _GameScore;
        string text;
        string URL;      

        //画像の保存先
        string imagePath
        {
            get
            {
                return Application.persistentDataPath + "/image.png";
            }
        } 

        //Shareボタン用
        public void _share()
        {

            //スコア取得
            _GameScore = PlayerPrefs.GetInt("PlayGameResultKey");

            StartCoroutine(Share());
        }


        //画像つきツイートをする
        public IEnumerator Share()
        {
            // Uses the same file name that imagePath points to.
            ScreenCapture.CaptureScreenshot("image.png");
            //この一行が無いとスクリーンショットに失敗しがち
            yield return new WaitForEndOfFrame();

            //ツイートする内容(テキスト)
            text = "スコア" + _GameScore + "点を獲得！ #ウェンキャン #ウェンウェンのキャンディフィーバー";
            URL =  "\r\n【AppStore】\r\nhttps://itunes.apple.com/us/app//id0000000000?l=ja&ls=1&mt=8\r\n【GooglePlay】https://play.google.com/store/apps/details?id=com.example.game"; 

            //SSがうまくいかないことがあるのでちょっと待つ（1秒くらいなら大丈夫）
            yield return new WaitForSeconds(1.0f);

            //SSの完了をもって、Shareを呼び出す。
            SocialConnector.Share(text, URL, imagePath);
        }

    }
}
