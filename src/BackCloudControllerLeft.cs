/*
 * Scrolls a cloud 0.1 units left each frame while the slider holds exactly 0.0001, wrapping it
 * from below x -20 back to x 19. When the slider is 0, the cloud snaps to x -0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackCloudControllerLeft : MonoBehaviour
{

    public GameObject _SlideMeter;

    private Slider _Slider;

    void Start()
    {
        _Slider = _SlideMeter.GetComponent<Slider>();
    }

    void Update()
    {
        if (_Slider.value == 0.0001f)
        {
            transform.Translate(-0.1f, 0.0f, 0.0f);
            if (this.transform.position.x < -20.0f)
            {
                gameObject.transform.position = new Vector3(19.0f, 4.61f, 0.0f);
            }
        }
        else if (_Slider.value == 0)
        {
            gameObject.transform.position = new Vector3(-0.2f, 4.61f, 0.0f);
        }
    }
}
