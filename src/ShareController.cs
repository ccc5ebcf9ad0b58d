/*
 * Each of the two button handlers opens its own fixed web address with Application.OpenURL, which
 * hands it to the platform.
 */
using UnityEngine;

/// <summary>
/// スコアシェア用ボタン
/// </summary>
public class ShareController : MonoBehaviour {
	//ボタンイベント-----------------------
	public void onSocialButton01(){
		Application.OpenURL("http://twitter.com/creator_one");
	}
	public void onSocialButton02(){
		Application.OpenURL("http://twitter.com/creator_two");
	}
	//-------------------------------------
}
