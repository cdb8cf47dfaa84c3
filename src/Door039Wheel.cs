/*
 * Runs the wheel puzzle. The LeverItem from the inventory first has to be placed on the wheel.
 * After that, holding the wheel down spins it and fades a glow in. Releasing resets the timer and
 * fades the glow out. Two seconds of unbroken holding starts a chain of callbacks: the lighter
 * lights up, goes dark, the button cover swings open, and the button's collider is enabled.
 */
using UnityEngine;
using System;

public class Door039Wheel : MonoBehaviour {

    private GameManager gameManager;
    public GameObject lever;

    private bool isClick;
    private int angle;

    public GameObject lighting;
    private float timer;

    public GameObject lightOnLighter;
    public GameObject buttonCover;
    public GameObject button;

    public RoomController controller;

    // Use this for initialization
    void Start()
    {
        // Обращение к менеджеру игры 
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void EnableLeverOnWheel()
    {
        // Requiring the lever to still be hidden means the item is taken from the inventory only
        // once.
        if (!lever.activeSelf && gameManager.GetDoorState() == (int) DoorState.IsClosed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Если выбранный игроком предмет из кармана нужный, то отображаем на этом месте
                // сам предмет, сообщаем, что нужный предмет был найден, и удаляем сам
                // объект, тем самым освобождая ячейку в инвентаре

                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("LeverItem"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    lever.SetActive(true);
                }
            }
        }
    }

    public void OnDownClick()
    {
        // Presses and releases do nothing until the lever is on the wheel.
        if (lever.activeSelf)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

            isClick = true;
            LeanTween.alpha(lighting, 1, 0.5f);
        }
    }

    public void OnUpClick()
    {
        if (lever.activeSelf)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);

            isClick = false;
            // The timer is cleared on release, so the two seconds must be one continuous hold; two
            // holds of 1.5 seconds each never finish the puzzle.
            timer = 0;
            LeanTween.alpha(lighting, 0, 0.5f);
        }
    }

    void Update()
    {
        if (isClick)
        {
            // Turns 5 degrees per frame, so the speed depends on frame rate; angle grows more
            // negative without bound.
            angle -= 5;               
            // Unlike the rotation, the timer counts real seconds because it adds Time.deltaTime.
            timer += 1 * Time.deltaTime;

            gameObject.transform.eulerAngles = new Vector3(0, 0, angle);

            if (timer >= 2)
            {
                // The zero-alpha check starts the sequence only while the lighter still looks
                // dark. Clearing isClick and the collider here stops a second start.
                if (lightOnLighter.GetComponent<tk2dSprite>().color.a == 0)
                {
                    LeanTween.alpha(lightOnLighter, 1, 0.5f).setOnComplete(() =>
                    {
                        // SetOffLight is called by name 1.5 seconds after the half-second fade-in,
                        // so the lighter stays lit about two seconds in all.
                        Invoke("SetOffLight", 1.5f);
                    });
                    collider.enabled = false;
                    
                    isClick = false;

                    controller.tutorialAnimator.SetInteger("State", 0);

                    AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                }
            }
        }
    }

    private void SetOffLight()
    {
        LeanTween.alpha(lightOnLighter, 0, 1f).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);

            LeanTween.rotateZ(buttonCover, 150, 0.5f).setOnComplete(() =>
            {
                controller.tutorialAnimator.SetInteger("State", 9);
                button.collider.enabled = true;
                // Disabling stops Update once the button is ready.
                this.enabled = false;
            });
        });
    }
}
