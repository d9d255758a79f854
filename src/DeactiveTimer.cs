using System.Collections;
using UnityEngine;

public class DeactiveTimer : MonoBehaviour
{
    public float Timer;
    public DeactiveTimer()
    {
    }
    private void OnEnable()
    {
        base.StartCoroutine(DesTimer(this.Timer));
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
        base.gameObject.SetActive(false);
    }
}
