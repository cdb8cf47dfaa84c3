/*
 * Reveals the symbol as the light nears it. Within 0.5 units the alpha is 0.5 minus the distance
 * (0.2 away gives 0.3); farther away it is fully transparent.
 */
using UnityEngine;

public class Door092Symbol : MonoBehaviour {

	public GameObject light;

	void Update() 
	{
		if(Vector2.Distance(gameObject.transform.position,light.transform.position) < 0.5f) 
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(0.76f,0.65f,1.0f,(0.5f-Vector2.Distance(gameObject.transform.position,light.transform.position)));
		} else 
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(0.76f,0.65f,1.0f,0.0f);
		}
	}
}
