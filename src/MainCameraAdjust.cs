/*
 * Widens the orthographic camera when the screen is too narrow, so that at least Width world units
 * stay visible across. Example: on a 9:16 screen the ratio is 0.5625, and a size of 5 shows 5.625
 * units, under 6.4, so the size becomes 6.4 / 1.125 ≈ 5.69.
 */
using UnityEngine;

public class MainCameraAdjust : MonoBehaviour
{
    // 鎖死畫面寬 
    #region 
    public const float Width = 6.4f;
    public const float Height = 9.6f;
    #endregion
    // Start is called before the first frame update
    void Start()
    {
        
        mainCameraAdjust();
    }

    private void Update()
    {
        
    }


    public void mainCameraAdjust()
    {
        float screenHeight = Screen.height;
        Debug.Log("screenHeight" + screenHeight);
        float ycameraH = GetComponent<Camera>().orthographicSize;
        float Ratio = Screen.width*1.0f / Screen.height;
        if (ycameraH*2f*Ratio < Width)
        {
            ycameraH = Width / (2 * Ratio);
            GetComponent<Camera>().orthographicSize = ycameraH;
        }
    }


}
