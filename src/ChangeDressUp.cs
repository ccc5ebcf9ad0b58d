/*
 * Switches among three outfits and a default by changing which buttons are visible, and records
 * the choice in the PlayerPrefs int "AvaTypeKey". DressUp01 to DressUp03 store 1 to 3, and each
 * DefaultChange method stores 0. NowPlayerType and UpdateRanking read that key, so these numbers
 * must stay in step with their checks.
 */
using UnityEngine;

public class ChangeDressUp : MonoBehaviour {

    [SerializeField]
    [Header("【着せ替えボタン01】")]
    private GameObject _DressUpButton01;

    [SerializeField]
    [Header("【着せ替えボタン02】")]
    private GameObject _DressUpButton02;

     [SerializeField]
    [Header("【着せ替えボタン03】")]
    private GameObject _DressUpButton03;

    [SerializeField]
    [Header("【着せ替えを戻すボタン01】")]
    private GameObject _BackButton01;

    [SerializeField]
    [Header("【着せ替えを戻すボタン02】")]
    private GameObject _BackButton02;

    [SerializeField]
    [Header("【着せ替えを戻すボタン03】")]
    private GameObject _BackButton03;
            

    public void DressUp01(){

        //現在の着せ替えボタンを非表示にする
        _DressUpButton01.SetActive(false);

        //表示
        _DressUpButton02.SetActive(true);
        _DressUpButton03.SetActive(true);

        // Its back button is shown and those of the other outfits are hidden.
        _BackButton01.SetActive(true);
        _BackButton02.SetActive(false);
        _BackButton03.SetActive(false);

        // PlayerPrefs.SetInt only changes the value in memory; nothing here calls
        // PlayerPrefs.Save, so the value reaches disk when Unity saves preferences, such as on a
        // normal quit.
        PlayerPrefs.SetInt("AvaTypeKey",1);
        Debug.Log("衣装1に着せ替えました");
    }

    public void DressUp02(){
        _DressUpButton01.SetActive(true);
        _DressUpButton02.SetActive(false);
        _DressUpButton03.SetActive(true);

        _BackButton02.SetActive(true);
        _BackButton01.SetActive(false);
        _BackButton03.SetActive(false);
        
        PlayerPrefs.SetInt("AvaTypeKey",2);
        Debug.Log("衣装2に着せ替えました");
    }

    public void DressUp03(){
        _DressUpButton01.SetActive(true);
        _DressUpButton02.SetActive(true);
        _DressUpButton03.SetActive(false);

        _BackButton03.SetActive(true);
        _BackButton01.SetActive(false);
        _BackButton02.SetActive(false);
        
        PlayerPrefs.SetInt("AvaTypeKey",3);
        Debug.Log("衣装3に着せ替えました");
    }

    /// <summary>
    /// Only pair 01 changes here because, after DressUp01, the other two dress-up buttons are
    /// already shown and their back buttons hidden, so undoing outfit 1 needs just these two calls;
    /// 02 and 03 follow the same pattern.
    /// </summary>
    public void DefaultChange01(){
        _DressUpButton01.SetActive(true);
        _BackButton01.SetActive(false);

        PlayerPrefs.SetInt("AvaTypeKey",0);
        Debug.Log("デフォルト衣装に戻しました");
    }

    public void DefaultChange02(){
        _DressUpButton02.SetActive(true);
        _BackButton02.SetActive(false);
        
        PlayerPrefs.SetInt("AvaTypeKey",0);
        Debug.Log("デフォルト衣装に戻しました");
    }

    public void DefaultChange03(){
        _DressUpButton03.SetActive(true);
        _BackButton03.SetActive(false);

        PlayerPrefs.SetInt("AvaTypeKey",0);
        Debug.Log("デフォルト衣装に戻しました");
    }



}
