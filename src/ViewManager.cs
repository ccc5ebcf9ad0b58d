/*
 * Switches between two wall panels by sliding panelWalls, then plays a dialog animation. Each
 * button handler sets nowPanel. DisplayWall moves panelWalls to local x 0 for wallLeft or -1600
 * for wallRight, and the matching dialog plays its Dialog@Animation clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewManager : MonoBehaviour {

    public GameObject panelWalls;
    public GameObject DialogLeft;
    public GameObject DialogRight;

    private Animation _Left;
    private Animation _Right;

    //パネルの初期値を決める
    public int nowPanel;

    //パネルの状態
    public const int wallLeft = 1;
    public const int wallRight = 2;


    void Start() {

        nowPanel = wallLeft;
    }



    //右ボタンを押したとき
    public void PushButtonRight()
    {
        //パネルの状態を変える
        nowPanel = wallRight;

        DisplayWall();


        _Right = DialogRight.GetComponent<Animation>();

        _Right.Play("Dialog@Animation");

    }

    //左ボタンを押したとき
    public void PushButtonLeft()
    {
        //パネルの状態を変える
        nowPanel = wallLeft;

        DisplayWall();


        _Left = DialogLeft.GetComponent<Animation>();

        _Left.Play("Dialog@Animation");

    }


    //パネル切り替え
    void DisplayWall()
    {
        // Any nowPanel other than 1 or 2 leaves the position unchanged; the field is public, so
        // other values can be set.
        switch (nowPanel)
        {
            case wallLeft:

                panelWalls.transform.localPosition = new Vector3(0f, 0f, 0);

                break;

            case wallRight:

                panelWalls.transform.localPosition = new Vector3(-1600f, 0f, 0);

                break;
        }    
    }
}
