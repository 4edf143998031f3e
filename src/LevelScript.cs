/*
 * Drives one level button on the level select screen. It builds a level code from the selected
 * section and its own id, reads that level's saved status, and sets the lock, stars and border to
 * match. Status -1 locks the button and disables it. Statuses 1 to 3 show that many stars.
 * Selecting goes through LevelSelectScript, which clears every border before this one is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelScript : MonoBehaviour {
    public GameObject imgLock;
    public GameObject imgBorder;
    public int id;
    private int levelCode;
    private int levelStatus;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public LevelSelectScript levelSelectScript;

    // Use this for initialization
    void Start () {
        refresh();
	}

    public void refresh()
    {
        // Each section holds five levels, so section 2 with id 3 gives code 13.
        levelCode = LevelSelectScript.selectedSection*5+id;
        levelStatus = Constant.getLevelStatus(levelCode);
        // Level 1 is unlocked on first display: a locked status there is saved as 0.
        if (levelCode == 1 && levelStatus == -1)
        {
            Constant.setLevelStatus(levelCode, 0);
            levelStatus = 0;
        }

        //Turn on & off stars
        if (levelStatus == -1)
        {
            imgLock.SetActive(true);
            GetComponent<UIButton>().enabled = false;
            imgBorder.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
        }
        else
        {
            imgLock.SetActive(false);
            GetComponent<UIButton>().enabled = true;

            if (levelStatus==1) { star1.SetActive(true); star2.SetActive(false); star3.SetActive(false); }
            else if (levelStatus == 2) { star1.SetActive(true); star2.SetActive(true); star3.SetActive(false); }
            else if (levelStatus == 3) { star1.SetActive(true); star2.SetActive(true); star3.SetActive(true); }
            else { star1.SetActive(false); star2.SetActive(false); star3.SetActive(false); }
        }

        // The border shows only when the selected level's place within its section equals this id
        // and the saved last section is the one being shown.
        if (LevelSelectScript.selectedLevel - (LevelSelectScript.selectedSection*5) == id && PlayerPrefs.GetInt(Constant.LAST_SELECTED_SECTION,0) == LevelSelectScript.selectedSection)
        {
            showSelectedBorder();
        }else{
           imgBorder.SetActive(false);
        }
    }

    public void deselect(){
        imgBorder.SetActive(false);
    }

    public void showSelectedBorder(){
        if (levelStatus>= 0)
        {
            levelSelectScript.deSelectAllLevel();
            imgBorder.SetActive(true);
        }
        else
        {
            imgBorder.SetActive(false);
        }
    }

    public void setSelected()
    {
        if (levelStatus >= 0)
        {
            levelSelectScript.deSelectAllLevel();
            LevelSelectScript.selectedLevel = levelCode;
            imgBorder.SetActive(true);
        }else{
            imgBorder.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
