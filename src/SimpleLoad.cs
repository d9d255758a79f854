/*
 * Changes scene on a timer. After setting the frame-rate target to 60, it fades the Fade sprite
 * from opaque black to clear, waits DelayTime seconds, fades back to black and then loads
 * SceneName.
 */
using UnityEngine;
using System.Collections;

public class SimpleLoad : MonoBehaviour
{
    public string SceneName;
    public float DelayTime;
    public UISprite Fade;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    void Start()
    {
        StartCoroutine(LoadLevel(DelayTime));
    }

    public IEnumerator LoadLevel(float DT)
    {
        float i = 1;
        Color T = Color.black;
        T.a = i;
        Fade.color = T;
        while (i > 0)
        {
            // Alpha moves by 0.01 per frame, so each fade takes about 100 frames, roughly 1.7
            // seconds at 60 fps. Float steps can leave i slightly past 0 or 1 when a loop ends.
            i -= 0.01f;
            T.a = i;
            Fade.color = T;
            yield return null;
        }
        yield return new WaitForSeconds(DT);
        while (i < 1)
        {
            i += 0.01f;
            T.a = i;
            Fade.color = T;
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel(SceneName);
    }
}
