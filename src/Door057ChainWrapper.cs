/*
 * Turns a drag into rotation of a chain wrapper: the touch point, converted to world space and
 * offset, is divided by 5 and applied as Euler angles. A local Z angle from 30 up to 50 triggers a
 * swing that shows the ruins in place of the wall, enables the key's collider and fades the listed
 * items. Angles above 50 are reset to zero. On release the wrapper swings back to 0 with its
 * collider off until the tween ends. Input is wired as in the chain drag: ButtonDown subscribes,
 * and ButtonRelease and OnDisable unsubscribe.
 */
using UnityEngine;

public class Door057ChainWrapper : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;

	private bool isBtnActive = false;

	private GameManager gameManager;

	public RoomController controller;

	public GameObject wall;

	public GameObject ruins;

	public GameObject key;

	private bool isUsed;

	public GameObject[] items;

	private float rotate;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable(){
		
		if(uiItem){
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable(){
		if(uiItem){
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		if(isBtnActive){
			if (tk2dUIManager.Instance__NoCreate!=null) 
			{
				tk2dUIManager.Instance.OnInputUpdate-=UpdateBtnPosition;
			}
			isBtnActive=false;
		}
	}

	private Vector3 offset = Vector3.zero;

	void UpdateBtnPosition(){
		Vector3 tPos = CalculateNewPos();
		// The current Y angle is copied in before the whole vector, Y included, is divided by 5;
		// an X of 100 becomes 20 degrees.
		tPos.y = transform.eulerAngles.y;
		transform.eulerAngles = tPos /5;


		// Unity reports Euler angles from 0 to 360, so a tilt of 40 lands here, while a tilt of
		// -10 reads as 350 and takes the reset branch.
		if (uiItem.transform.localEulerAngles.z >= 30 && uiItem.transform.localEulerAngles.z < 50) {
			LeanTween.rotateZ(gameObject, -30, 1).setOnComplete(()=>{
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
				LeanTween.rotateZ(gameObject, 0, 1);
				ruins.SetActive(true);
				wall.SetActive(false);
				key.collider.enabled = true;

				foreach (GameObject item in items) {
					LeanTween.alpha(item, 0, 0.5f).setOnComplete(()=>{
						gameObject.SetActive(false);
					});

				}

			});
			// The collider and this component are disabled right away so the swing starts once;
			// the tween callbacks still run afterwards.
			gameObject.collider.enabled = false;
			this.enabled = false;
		} else if (uiItem.transform.localEulerAngles.z <= 360 && uiItem.transform.localEulerAngles.z > 50) {
			uiItem.transform.localEulerAngles = Vector3.zero;
		}

		


	}

	private Vector3 CalculateNewPos(){
		Vector3 pos = uiItem.Touch.position;

		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(pos.z, pos.y, pos.x));

		newPos += offset;
		return newPos;
	}
	
	public void ButtonDown(){
		if(!isBtnActive){
			tk2dUIManager.Instance.OnInputUpdate+=UpdateBtnPosition;
		}
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 curPos = CalculateNewPos();
		// The offset is measured against the current Euler angles rather than the position, after
		// being zeroed so the raw point is read.
		offset =  transform.eulerAngles - curPos;
	}

	public void ButtonRelease(){
		// The release angle is saved so the wrapper can swing to the opposite angle, -rotate,
		// before settling at 0.
		rotate = transform.localEulerAngles.z;

		if(isBtnActive){
			tk2dUIManager.Instance.OnInputUpdate-=UpdateBtnPosition;
		}
		isBtnActive = false;

		collider.enabled = false;

		// Below 2 degrees it snaps back in 0.1 s. Released at 20 degrees, it swings to -20 over
		// 0.5 s and then to 0 over 0.5 s.
		if (uiItem.transform.localEulerAngles.z < 2) {
			LeanTween.rotateZ(gameObject, 0, 0.1f).setOnComplete(()=>{
				collider.enabled = true;
			});
		} else {
			LeanTween.rotateZ(gameObject, -rotate, 0.5f).setOnComplete(()=>{
				LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(()=>{
					collider.enabled = true;
				});
			});
		}
	}
}
