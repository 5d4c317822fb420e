/*
 * Copies FpsCounterUtil's result text into the UILabel on the same GameObject every frame, with an
 * update interval of 1.0.
 */
using UnityEngine;
using SolleTo;

namespace FpsModule
{

public class FpsCounter : MonoBehaviour {
    
    FpsCounterUtil util_;
    UILabel label_;
    
	void Start () {
        label_ = this.GetComponent<UILabel>();
        if (label_ == null) {
            print ( "FramesPerSecond needs a GUIText component!" );
			// Disabling stops Update, which would otherwise use a null label_ and util_.
			enabled = false;
            return;
        }
        util_ = new FpsCounterUtil();
        util_.updateInterval = 1.0f;
	}
	
	void Update () {
        util_.Update();
        label_.text = util_.result;
    }
    
}


}
