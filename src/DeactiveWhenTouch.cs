using UnityEngine;

public class DeactiveWhenTouch : MonoBehaviour
{
    /// <summary>
    /// Hides this object when its trigger meets anything tagged Ground; other tags are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ground"))
        {
            gameObject.SetActive(false);
        }
    }
}
