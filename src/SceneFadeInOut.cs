/*
 * Covers the screen with a black NGUI sprite for scene transitions. Awake sizes it to the screen
 * and sets the frame rate, and Start fades it from opaque to clear. FadeOut fades to black while a
 * scene loads in the background, then switches to it; FadeL fades to black without loading
 * anything.
 */
using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour
{
    public int width0;
    public int height0;
    UISprite US;

    void Awake()
    {
        gameObject.GetComponent<UISprite>().color = Color.black;

        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        // Converts screen pixels to UIRoot units. With activeHeight 720 on a 1920 by 1080 screen,
        // scale is about 0.667, and the sprite comes out about 1408 by 792 after the 10% margin.
        float scale = (float)root.activeHeight / (float)Screen.height;
        width0 = Mathf.FloorToInt(Screen.width * scale * 1.1f);
        height0 = Mathf.FloorToInt(Screen.height * scale * 1.1f);

        gameObject.GetComponent<UISprite>().width = width0;
        gameObject.GetComponent<UISprite>().height = height0;

        Application.targetFrameRate = 60;
        US = GetComponent<UISprite>();
        US.color = Color.black;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(FadeIn());
    }

    IEnumerator FadeIn()
    {
        Color A = Color.black;
        float i = 1f;
        // Alpha changes by 0.05 per frame, so each fade lasts about 20 frames, about a third of a
        // second at 60 frames per second.
        while (i > 0)
        {
            i -= 0.05f;
            A.a = i;

            US.color = A;

            yield return null;
        }
    }
    public void FadeOut(string SceneName)
    {
        StartCoroutine(FadeOutC(SceneName));
    }

    IEnumerator FadeOutC(string SceneName)
    {
        AsyncOperation async = Application.LoadLevelAsync(SceneName);
        // Holding activation lets loading progress during the fade while the old scene stays on
        // screen.
        async.allowSceneActivation = false;


        Color A = Color.black;
        float i = 0f;
        while (i < 1)
        {
            i += 0.05f;
            A.a = i;

            US.color = A;

            yield return null;
        }

        // Activation is released only after alpha reaches 1, so the new scene appears behind a
        // black screen.
        async.allowSceneActivation = true;
    }

    public void FadeL()
    {
        StartCoroutine(FadeOutL());
    }
    IEnumerator FadeOutL()
    {

        Color A = Color.black;
        float i = 0f;
        while (i < 1)
        {
            i += 0.05f;
            A.a = i;

            US.color = A;

            yield return null;
        }

    }
}
