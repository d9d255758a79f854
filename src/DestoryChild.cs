using UnityEngine;

public class DestoryChild : MonoBehaviour
{
    public DestoryChild()
    {
    }
    private void Start()
    {
    }
    private void OnEnable()
    {
        // Destroy is deferred to the end of the frame, so iterating the children while destroying
        // them does not break the loop.
        foreach (Transform transform in base.transform)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        // This searches only active objects and matches the exact name of the trail mesh.
        foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            if (gameObject.name == "_XWeaponTrailMesh: X-WeaponTrail(Clone)")
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }
    private void Update()
    {
    }
}
