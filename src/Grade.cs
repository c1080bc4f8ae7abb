/*
 * Level-select button. When its level is unlocked, it hides the lock image and shows the level
 * number; otherwise it blanks the number and keeps the image. Pressing it loads scene 2 with that
 * level selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Grade : MonoBehaviour
{
    public int Level;
    public Image Jumpsprite;
    public Text LevelText;
    public Image Type;
    public bool Lock;
    public void SetLevel()
    {
        // A level is open when it is at most one past PlayerBoom.UnlockLevel; with UnlockLevel 3,
        // levels up to 4 load and level 5 does nothing.
        if (Level <= PlayerBoom.UnlockLevel + 1)
        {
            PlayerBoom.LevelGrade = Level;
            SceneManager.LoadScene(2);
        }

    }

    // Start is called before the first frame update
    public void Start()
    {
        // GetButtonType must run first, because SetlockType writes to the Text and Image it finds.
        GetButtonType();
        BoolLock();
        SetlockType();
    }

    public void GetButtonType()
    {
        LevelText = transform.Find("Text").GetComponent<Text>();
        Type = transform.Find("type").GetComponent<Image>();
    }
    private void BoolLock()
    {
        if (Level <= PlayerBoom.UnlockLevel + 1)
        {
            Lock = false;
        }
        else
        {
            Lock = true;
        }
    }

    private void SetlockType()
    {
        if (Lock == true)
        {
            LevelText.text = null;

        }
        if (Lock == false)
        {
            Type.gameObject.SetActive(false);
            LevelText.text = Level.ToString();
        }

    }



}
