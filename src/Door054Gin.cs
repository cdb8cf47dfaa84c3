/*
 * Bobs the genie without end. Start begins a loop that tweens local y to 0.32 over two seconds and
 * then back to 0.28 over two seconds. Each cycle starts the next one from its completion callback.
 */
using UnityEngine;

public class Door054Gin : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
		MoveGin();
	}
	
	void MoveGin () 
	{
		LeanTween.moveLocalY(gameObject, 0.32f, 2).setOnComplete(()=>{
																		LeanTween.moveLocalY(gameObject, 0.28f, 2).setOnComplete(()=>{
																																		Repeat();
																																		});
																		});
	}
	
	void Repeat()
	{
		MoveGin();	
	}
}
