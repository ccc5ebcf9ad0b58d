/*
 * On start, picks the title character's animator controller from Resources by the saved AvaTypeKey
 * and starts its walk; onJump plays the legacy Animation.
 */
using UnityEngine;

public class TitleAnimeScrip : MonoBehaviour
{
    private Animator _PlayerAnim;
    private Animation _Jump;

    void Start()
    {
        _PlayerAnim = GetComponent<Animator>();
        _Jump = GetComponent<Animation>();

        int _AvaType = PlayerPrefs.GetInt("AvaTypeKey");

        // Types 0 to 3 each load one controller; any other value keeps the controller already
        // assigned. A missing key reads as 0.
        switch(_AvaType){
            case 0:
            _PlayerAnim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/TitleAnimation/TitleWenwenAva@Controller");
        break;
        
            case 1:
            _PlayerAnim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/TitleAnimation/Titleplayer-maid@Controller");
        break;

            case 2:
            _PlayerAnim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/TitleAnimation/Titleplayer-marin@Controller");
        break;

            case 3:
            _PlayerAnim.runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("Animation/TitleAnimation/Titleplayer-seihuku@Controller");
        break;

            default:
        break;
        }
        // Set after the switch so that the chosen controller receives it.
        _PlayerAnim.SetBool("AvaWalk",true);
    }

    public void onJump()
    {
        _Jump.Play();
    }
}
