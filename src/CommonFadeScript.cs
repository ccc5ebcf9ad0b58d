/*
 * Fades a black Image in and out through one shared alfa. Start lowers alfa from 1 by 0.05 per
 * wait of at least 0.01 s, about 20 steps, then hides the object. PushFadeOut shows it again and
 * raises alfa from wherever it stopped until it reaches 0.99, and leaves the object visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シーンが遷移した時にフェードインさせとくアレ
/// </summary>
public class CommonFadeScript : MonoBehaviour {

	//フェードの速度
	float speed = 0.05f;

	//アルファ
	float alfa = 1f;

	void Start () 
	{
        gameObject.SetActive(true);
        StartCoroutine(FadeInCoroutine());
	}

	IEnumerator FadeInCoroutine() 
	{
		while(alfa >= 0.01f)
		{
			yield return new WaitForSeconds(0.01f);
			alfa -= speed;
			this.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, alfa) ;
		}
        this.gameObject.SetActive(false);
    }


    public void PushFadeOut()
    {
        gameObject.SetActive(true);
        StartCoroutine(FadeOutCoroutine());
    }

    IEnumerator FadeOutCoroutine()
    {
        while (alfa < 0.99f)
        {
            yield return new WaitForSeconds(0.01f);
            alfa += speed;
            this.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, alfa);
        }
    
    }
}
