/*
 * A barrel cycles through three heights on each click. Stored pos 1 goes to 2 at y 0.65, 2 goes to
 * 3 at y 0.9, and 3 goes back to 1 at y 0.4. isRight records whether pos equals rightPos. A pos
 * outside 1 to 3 makes ChangePosition leave the barrel where it is.
 */
using UnityEngine;

public class Door066Barrel : MonoBehaviour {
	
	public float rightPos;
	public bool isRight = false;
	
	public int pos;
	
	float posX;
	
	void Start () {
		posX = transform.localPosition.x;
		CheckPos();
	}

	public void ChangePosition()
	{
		switch(pos)
		{
		case 1:
			transform.localPosition = new Vector3(posX,0.65f,-1);
			pos++;
			break;
		case 2:
			transform.localPosition = new Vector3(posX,0.9f,-1);
			pos++;
			break;
		case 3:
			transform.localPosition = new Vector3(posX,0.4f,-1);
			pos =1; 
			break;
		}
		CheckPos();
	}
	
	void CheckPos()
	{
		// rightPos is a float compared with the int pos, so only whole values such as 2 can ever
		// match.
		if(pos==rightPos)
		{ 
			isRight = true;
		}else{
			isRight = false;
		}
	}
}
