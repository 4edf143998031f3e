/*
 * Lets the player tap the stage to toggle a zoomed aim mode, pan the stage while aiming, and shake
 * this object. A press and release at the same pointer position calls changeAim, which either
 * zooms the game script's stage onto the tapped point or resets it, and swaps the hand and aim
 * images. While aiming, OnDrag pans by pointer movement, or Update pans by accelerometer tilt;
 * both clamp to the game script's boundary array. Setting shakeScreen runs a four-step shake from
 * Update.
 */
using UnityEngine;
using System;

public class StageControl : UIButton
{
    private bool isCancelDrag;
    /* Drag Camera */
    //Camera Variables
    private float widthRatio;
    /// <summary>
    /// Ratios from screen pixels to the UI root's manual size, set in Start; e.g. manualWidth 1280
    /// on a 640-pixel-wide screen gives 2.
    /// </summary>
    private float heightRatio;

    //mouse drag variables
    Vector3 mouseDownPos = Vector3.zero;
    Vector3 mouseUpPos = Vector3.zero;
    Vector3 offset = Vector3.zero;
    /// <summary>
    /// Pointer position from the previous drag step; set on press while aiming, so the first OnDrag
    /// delta starts at the press point.
    /// </summary>
    Vector3 lastPos;
    Vector3 lastPosDelta;

    private GameScript gameScript;
    /// <summary>
    /// Index of the next shake step, 0 to 3; reset to 0 after step 3.
    /// </summary>
    private int shakeTime;
    public float shakeCountTime;

    public float shakeDelay;
    public float shakeAmount;
    public Boolean shakeScreen;
    /// <summary>
    /// Position saved at shake step 0 and restored at step 3.
    /// </summary>
    private Vector3 stagePosTemp;

    void OnDragOver()
    {
        if (Constant.isUseAccSensivity() == 1)
        {
            return;
        }
        if (isCancelDrag == true)
        {
            return;
        }
    }

    void OnDrag()
    {
        if (Constant.isUseAccSensivity() == 1)
        {
            return;
        }
        if (Time.timeScale == 0)
        {
            return;
        }//stop when game pause

        if (this.gameScript.isAim == true)
        {
            // Movement since the last call, negated below so the stage moves opposite to the
            // pointer, scaled by the current aim sensitivity.
            this.lastPosDelta = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0) - this.lastPos;
            gameScript.currentStage.transform.Translate(-lastPosDelta * GameScript.currentAimSensivity);
            // Keeps the stage inside the game script's limits: indexes 0 and 1 bound x, indexes 3
            // and 2 bound y, and z is forced to 0.
            gameScript.currentStage.transform.localPosition = new Vector3(Mathf.Clamp(gameScript.currentStage.transform.localPosition.x, gameScript.boundaryLeftRighTopBot[0], gameScript.boundaryLeftRighTopBot[1]),
                                                      Mathf.Clamp(gameScript.currentStage.transform.localPosition.y, gameScript.boundaryLeftRighTopBot[3], gameScript.boundaryLeftRighTopBot[2]), 0);

            this.lastPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        }
    }

    void OnDragOut()
    {
        if (Constant.isUseAccSensivity() == 1)
        {
            return;
        }
        isCancelDrag = false;
    }
    void OnPress(bool isPressed)
    {
        Debug.Log("OnPress  " + isPressed);
        if (isPressed)
        { //if press down
            this.mouseDownPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            Debug.Log("OnPress  " + mouseDownPos);

            if (this.gameScript.isAim == true)
            {
                this.lastPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            }
        }
        else
        {
            this.mouseUpPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

            // Only a release at the press position counts as a tap; any drag in between leaves aim
            // mode unchanged.
            if (mouseDownPos == mouseUpPos)
            {
                this.changeAim();
            }

            this.isCancelDrag = false;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Looks up the game script and stage by tag; these objects must exist, since the press and
        // drag handlers and Update read gameScript.
        this.gameScript = GameObject.FindGameObjectWithTag("GameScript").GetComponent<GameScript>();
        this.gameScript.currentStage = GameObject.FindGameObjectWithTag("Stage");
        this.gameScript.playerHand.SetActive(true);
        this.gameScript.aimImage.SetActive(false);
        // Cast to float so the division keeps its fraction rather than truncating to an integer.
        widthRatio = (float)this.gameScript.root.manualWidth / Screen.width;
        heightRatio = (float)this.gameScript.root.manualHeight / Screen.height;

        initShakeParameter();
    }

    void initShakeParameter()
    {
        shakeScreen = false;
        shakeTime = 0;
        shakeCountTime = 0;
    }

    public void changeAim()
    {
        if (this.gameScript.isAim == true)
        {
            this.gameScript.isAim = false;
            gameScript.currentStage.transform.localScale = new Vector3(1, 1, 1);
            gameScript.currentStage.transform.localPosition = new Vector3(0, 0, 0);
            this.gameScript.playerHand.SetActive(true);
            this.gameScript.aimImage.SetActive(false);
        }
        else
        {
            // Converts the pointer to UI units measured from the screen centre; e.g. ratio 2,
            // manualWidth 1280, pointer x 480 gives 960 - 640 = 320.
            this.gameScript.aimPoint = new Vector2((Input.mousePosition.x * widthRatio ) - (this.gameScript.root.manualWidth / 2f),
                (Input.mousePosition.y * heightRatio ) - (this.gameScript.root.manualHeight / 2f));
            // Scales all three axes by zoomLevelX, then offsets by the negated, zoomed aim point
            // so the tapped spot moves towards the centre; with zoom 2 and aim x 320 the x offset
            // is -640 before clamping.
            gameScript.currentStage.transform.localScale = new Vector3(this.gameScript.zoomLevelX, this.gameScript.zoomLevelX, this.gameScript.zoomLevelX);
            gameScript.currentStage.transform.localPosition = new Vector2(-gameScript.aimPoint.x * this.gameScript.zoomLevelX, -gameScript.aimPoint.y * this.gameScript.zoomLevelX);

            gameScript.currentStage.transform.localPosition = new Vector3(Mathf.Clamp(gameScript.currentStage.transform.localPosition.x, gameScript.boundaryLeftRighTopBot[0], gameScript.boundaryLeftRighTopBot[1]),
                                                      Mathf.Clamp(gameScript.currentStage.transform.localPosition.y, gameScript.boundaryLeftRighTopBot[3], gameScript.boundaryLeftRighTopBot[2]), 0);

            this.gameScript.playerHand.SetActive(false);
            this.gameScript.aimImage.SetActive(true);
            this.gameScript.isAim = true;

        }
    }

    private Vector3 invertPosition(Vector3 mouseClick)
    {
        return new Vector3(Screen.width - mouseClick.x, Screen.height - mouseClick.y, 0);

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }//if game pause also not run this coded 

        if (GameScript.isUseAccSensivity)
        {
            if (gameScript.isAim == true)
            {



                // Tilt is read as a per-frame delta, acceleration x and y times 100, then applied
                // and clamped the same way as a drag.
                this.lastPosDelta = new Vector3(Input.acceleration.x* 100, Input.acceleration.y * 100, 0);
                Debug.Log("lastPosDelta   " + lastPosDelta);
                gameScript.currentStage.transform.Translate(-lastPosDelta * GameScript.currentAimSensivity);
                gameScript.currentStage.transform.localPosition = new Vector3(Mathf.Clamp(gameScript.currentStage.transform.localPosition.x, gameScript.boundaryLeftRighTopBot[0], gameScript.boundaryLeftRighTopBot[1]),
                                                          Mathf.Clamp(gameScript.currentStage.transform.localPosition.y, gameScript.boundaryLeftRighTopBot[3], gameScript.boundaryLeftRighTopBot[2]), 0);
            }
        }


        if (shakeScreen)
        {
            // Accumulates time until shakeDelay has passed; each step then resets the timer, so
            // steps are about shakeDelay seconds apart.
            shakeCountTime += Time.deltaTime;

            if (shakeCountTime > shakeDelay)
            {



                // With shakeAmount 5 from start P the steps give P+(-5,5), back to P, P+(5,5),
                // then P restored; this moves this object, not the stage.
                switch (shakeTime)
                {
                    case 0:
                        stagePosTemp = gameObject.transform.localPosition;
                        gameObject.transform.localPosition = gameObject.transform.localPosition + new Vector3(-shakeAmount, shakeAmount, 0);
                        break;
                    case 1:
                        gameObject.transform.localPosition = gameObject.transform.localPosition + new Vector3(shakeAmount, -shakeAmount, 0);
                        break;
                    case 2:
                        gameObject.transform.localPosition = gameObject.transform.localPosition + new Vector3(shakeAmount, shakeAmount, 0);
                        break;
                    case 3:
                        gameObject.transform.localPosition = stagePosTemp;
                        break;
                }
                shakeCountTime = 0;
                shakeTime++;
                // After step 3 the shake turns itself off and resets its counters.
                if (shakeTime > 3)
                {
                    initShakeParameter();
                }

            }
        }
    }
}
