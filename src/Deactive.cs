using UnityEngine;

public class Deactive : MonoBehaviour
{
    private Pause Poo;
    private void Awake()
    {
        Poo = GameObject.Find("Pausebutton").GetComponent<Pause>();
        // The object turns itself off during Awake, so OnEnable and FixedUpdate run only after
        // something else activates it.
        gameObject.SetActive(false);
    }
    private void OnEnable()
    {
        System.GC.Collect();
    }
    /// <summary>
    /// While this object is active and the game is paused, timeScale is forced to 0 every physics
    /// step.
    /// </summary>
    private void FixedUpdate()
    {
        if (Poo.PAUSE)
        {
            Time.timeScale = 0f;
        }
    }
}
