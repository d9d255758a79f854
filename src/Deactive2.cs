using UnityEngine;

public class Deactive2 : MonoBehaviour
{
    public Deactive2()
    {
    }
    private void Awake()
    {
        base.gameObject.SetActive(false);
    }
    private void Update()
    {
    }
}
