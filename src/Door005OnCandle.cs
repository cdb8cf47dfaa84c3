/*
 * Lights this candle only while the window object is inactive, playing the match sound, showing
 * the flame particle and candle sprite, then asking Door005Controller to recheck all candles.
 */
using UnityEngine;

public class Door005OnCandle : MonoBehaviour 
{
	public GameObject window;
	public Door005Controller controller;
	private GameManager gameManager;
	public GameObject particle;

	void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void setFireCandle()
	{
		if(!this.window.activeSelf)
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndMatches, Vector3.zero);
			this.particle.SetActive(true);
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("Candle");
			this.controller.CheckCandles();
		}
	}
}
