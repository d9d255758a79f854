using UnityEngine;

public class Deactive : MonoBehaviour
{
    private Pause Poo;
    public Deactive()
    {
    }
    private void Awake()
    {
        this.Poo = GameObject.Find("Pausebutton").GetComponent<Pause>();
        // The object turns itself off during Awake, so OnEnable and FixedUpdate run only after
        // something else activates it.
        base.gameObject.SetActive(false);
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
        if (this.Poo.PAUSE)
        {
            Time.timeScale = 0f;
        }
    }
}
