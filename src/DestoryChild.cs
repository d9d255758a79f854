using UnityEngine;

public class DestoryChild : MonoBehaviour
{
    private void Start()
    {
    }
    private void OnEnable()
    {
        // Destroy is deferred to the end of the frame, so iterating the children while destroying
        // them does not break the loop.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        // This searches only active objects and matches the exact name of the trail mesh.
        foreach (GameObject go in FindObjectsOfType<GameObject>())
        {
            if (go.name == "_XWeaponTrailMesh: X-WeaponTrail(Clone)")
            {
                Destroy(go);
            }
        }
    }
    private void Update()
    {
    }
}
