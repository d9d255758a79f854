using UnityEngine;

public class Ears : MonoBehaviour
{
    public GameObject OnPlay;
    public GameObject OffPlay;
    private void Start()
    {
    }
    private void FixedUpdate()
    {
        // Needs an active object named Pausebutton with Pause. Snaps to OffPlay while paused, else
        // to OnPlay.
        if (GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE)
        {
            transform.position = OffPlay.transform.position;
        }
        else
        {
            transform.position = OnPlay.transform.position;
        }
    }
}
