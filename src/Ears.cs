using UnityEngine;

public class Ears : MonoBehaviour
{
    public GameObject OnPlay;
    public GameObject OffPlay;
    public Ears()
    {
    }
    private void Start()
    {
    }
    private void FixedUpdate()
    {
        if (GameObject.Find("Pausebutton").GetComponent<Pause>().PAUSE)
        {
            base.transform.position = this.OffPlay.transform.position;
        }
        else
        {
            base.transform.position = this.OnPlay.transform.position;
        }
    }
}
