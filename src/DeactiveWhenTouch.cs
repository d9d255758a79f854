using UnityEngine;

public class DeactiveWhenTouch : MonoBehaviour
{
    public DeactiveWhenTouch()
    {
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ground"))
        {
            base.gameObject.SetActive(false);
        }
    }
}
