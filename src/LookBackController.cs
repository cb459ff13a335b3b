using UnityEngine;

public class LookBackController : MonoBehaviour
{

    [SerializeField]
    private Camera _camera;

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

        // Turns the object to face the same way as the camera, not toward its position, so it
        // stays parallel to the screen.
        transform.LookAt(transform.position + _camera.transform.rotation * Vector3.forward,
                         _camera.transform.rotation * Vector3.up);
    }
}
