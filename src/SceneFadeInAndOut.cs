using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen black image: the scene fades in from black when it starts, and SetSceneToBlack
/// fades it out to black before a scene change.
/// </summary>
public class SceneFadeInAndOut : MonoBehaviour
{
    public static SceneFadeInAndOut Instance;
    public float FadeTime = 0.2f;
    private Image FadeImage;
    private bool ToBlack;

    void Awake()
    {
        Instance = this;
        FadeImage = GetComponent<Image>();
        FadeImage.color = new Color(0, 0, 0, 1);
    }

    void Update()
    {
        Color color = FadeImage.color;
        color.a = Mathf.MoveTowards(color.a, ToBlack ? 1 : 0, Time.deltaTime / FadeTime);
        FadeImage.color = color;
    }

    public void SetSceneToBlack()
    {
        ToBlack = true;
    }
}
