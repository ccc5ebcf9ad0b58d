using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BGM plays at start only while no player name is stored under PlayerNameKey. Once a name is
/// saved, only UserBgmStop is left to use.
/// </summary>
public class BgmUser : MonoBehaviour {

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;

    // Use this for initialization
    void Start () {

        //オーディオソースの取得
        _Audio = gameObject.GetComponent<CriAtomSource>();

        // 名前の有無を確認
        string PlayerName = PlayerPrefs.GetString("PlayerNameKey");

        //　あるなら
        if (PlayerName != string.Empty)
        {
            //UserBgmPlayを動かない
        }

        //　無いなら
        else
        {
            //再生
            UserBgmPlay();
        }
    }

    //　▼　Bgm再生
    void UserBgmPlay()
    {
        //再生
        _Audio.Play();
    }


    //　▼　Bgm停止
    public void UserBgmStop()
    {
        //停止
        _Audio.Stop();
    }
}
