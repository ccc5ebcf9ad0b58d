using UnityEngine;

/// <summary>
/// 背景を動かして生成する
/// </summary>
public class BackgroundController : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// Moves 0.01 per frame, so scroll speed depends on frame rate.
		this.transform.Translate (-0.01f, 0, 0);

       // Past -19.1 it jumps to +19.1 and scrolls left again.
       if (this.transform.position.x < -19.1f)
        {
            this.transform.position = new Vector3(19.10f, 0, 0);
        }
        
    }
}
