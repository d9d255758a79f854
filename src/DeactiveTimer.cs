using System.Collections;
using UnityEngine;

public class DeactiveTimer : MonoBehaviour
{
    public float Timer;
    private void OnEnable()
    {
        StartCoroutine(DesTimer(Timer));
    }
    /// <summary>
    /// The countdown uses scaled deltaTime, so it halts while timeScale is 0.
    /// </summary>
    private IEnumerator DesTimer(float Time0)
    {
        while (Time0 > 0f)
        {
            Time0 -= Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
