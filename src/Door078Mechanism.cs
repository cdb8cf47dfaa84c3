/*
 * Advances a pulley in three stages. Each stage tweens the hook, the weight, both wheels and the
 * rope over 0.5 seconds. The third stage also shows the button.
 */
using UnityEngine;


public class Door078Mechanism : MonoBehaviour {
	
	public int switchInt;
	
	public GameObject hook;
	public GameObject wheel1;
	public GameObject wheel2;
	public GameObject weight;
	public GameObject rope;
	
	public GameObject btn;
	
	public void MoveBucked(){
		
		// The count is raised before the switch, so the first call plays stage 1, and from the
		// fourth call on no case matches and nothing moves. The wheel angles are absolute: -45,
		// then -90, then -125.
		switchInt += 1;
		switch (switchInt){
			case 1:
				LeanTween.moveLocalY(hook, 1.6f, 0.5f);
				LeanTween.moveLocalY(weight, 1, 0.5f);
				LeanTween.rotateZ(wheel1, -45, 0.5f);
				LeanTween.rotateZ(wheel2, -45, 0.5f);
				LeanTween.moveLocalX(rope, -0.3f, 0.5f);
				break;
				
			case 2:
				LeanTween.moveLocalY(hook, 1.3f, 0.5f);
				LeanTween.moveLocalY(weight, 1.3f, 0.5f);
				LeanTween.rotateZ(wheel1, -90, 0.5f);
				LeanTween.rotateZ(wheel2, -90, 0.5f);
				LeanTween.moveLocalX(rope, 0.3f, 0.5f);
				break;
			
			case 3:
				LeanTween.moveLocalY(hook, 1, 0.5f);
				LeanTween.moveLocalY(weight, 1.6f, 0.5f);
				LeanTween.rotateZ(wheel1, -125, 0.5f);
				LeanTween.rotateZ(wheel2, -125, 0.5f);
				LeanTween.moveLocalX(rope, 0.8f, 0.5f);
				btn.SetActive(true);
				this.enabled = false;
				break;
		}
	}
	
}
