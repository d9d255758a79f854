using UnityEngine;

public class Deactive2 : MonoBehaviour
{
    /// <summary>
    /// Hides the object as soon as it wakes, so it starts inactive.
    /// </summary>
    private void Awake()
    {
        gameObject.SetActive(false);
    }
    private void Update()
    {
    }
}
