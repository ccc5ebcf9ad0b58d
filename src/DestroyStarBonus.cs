/*
 * Removes a bonus object in either of two cases: GamePlayFixKey in PlayerPrefs reads 1, which is
 * polled every frame, or the object touches a trigger tagged DeleteBonus or Player.
 */
using UnityEngine;

public class DestroyStarBonus : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //----ターンを切り替えた瞬間、オブジェクトを消滅さえるアルゴリズム-----------
        int _TurnKey = PlayerPrefs.GetInt("GamePlayFixKey");
        // Any other value keeps the object, including a missing key, which reads as 0.
        if (_TurnKey == 1)
        {
            Destroy(gameObject);
        }

    }
    //ーーーターンが切り替わるが当たらなかったとき消えるアルゴリズム---------
    void OnTriggerEnter2D(Collider2D collision)
    {
        //----通過したら消滅---------------------------------------------
        if (collision.gameObject.tag == "DeleteBonus")
        {
            Destroy(gameObject);
        }
        else if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
