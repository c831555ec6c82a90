using Mirror;
using UnityEngine;

public class GetCamera : MonoBehaviour
{
    /// <summary>
    /// Needs a camera tagged MainCamera, otherwise Camera.main is null.
    /// </summary>
    void Start()
    {
        var cam = Camera.main.gameObject.transform;

        // The camera keeps its world position and only takes this object's rotation.
        cam.parent = transform;
        cam.rotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
