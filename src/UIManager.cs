/*
 * Scene and quit actions for UI buttons. LoadScene and ExitGame call SetSceneToBlack on the shared
 * SceneFadeInAndOut instance, wait 0.25 seconds in a coroutine, then load the scene by build index
 * or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public class UIManager : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }
    public void LoadScene(int Sceneint)
    {
        SceneFadeInAndOut.Instance.SetSceneToBlack();
        StartCoroutine(_loadScene(Sceneint));
    }
    IEnumerator _loadScene(int Scene)
    {
        yield return new WaitForSeconds(0.25f);
        SceneManager.LoadScene(Scene);
    }
    IEnumerator _quitGame()
    {
        yield return new WaitForSeconds(0.25f);
        Application.Quit();
    }
    public void ExitGame()
    {
        SceneFadeInAndOut.Instance.SetSceneToBlack();
        StartCoroutine(_quitGame());
    }

   /// <summary>
   /// Reloads build index 2 at once, with no fade.
   /// </summary>
   public void RestScene()
    {
        SceneManager.LoadScene(2);
    }

}
