using UnityEngine;


/// <summary>
/// Pans the camera by mouse drag, keeps some momentum after release, and bounces back softly at the
/// limits.
/// </summary>
public class moveCamera : MonoBehaviour {
    
    /// <summary>
    /// When true, a new press does not start a pan. Release always clears it.
    /// </summary>
    public bool onObject;

    public float cameraLimitX, cameraLimitY;
    
    private bool mouseDown; //was the mouse pressed?
    private float startX, startY; //where the mouse was at the start of the press
    private Vector3 positionMomentum;

    void Start () {
    
    }
	
	void Update () {
        //records coordinates of mouse and that it has been pressed
        if (!onObject)
        {
            if (Input.GetMouseButtonDown(0))
            {
                startX = Input.mousePosition.x;
                startY = Input.mousePosition.y;
                mouseDown = true;
            }
        }

        //while pressed it stores the direction to move to, and accelerates (within the boundaries)
        if (mouseDown)
        {
            // Momentum is the offset from where the press started, not a running total, so a
            // larger drag pans faster. Screen y drives world z.
            positionMomentum.x = startX - Input.mousePosition.x;
            positionMomentum.z = startY - Input.mousePosition.y;  
        }
        else
        {
            // The remaining momentum falls by about 2 × deltaTime each frame (≈3% at 60 fps).
            positionMomentum = Vector3.Lerp(positionMomentum, new Vector3(0, 0, 0), 2.0f * Time.deltaTime); //if released, slide to a stop;
        }

        //boundaries for camera
        transform.position += (positionMomentum * 0.025f) * Time.deltaTime;
        if(transform.position.x > cameraLimitX)
        {
            transform.position = new Vector3(cameraLimitX, transform.position.y, transform.position.z); //moves camera back and reverces direction
            // Clamps to the limit and sends back a tenth of the speed the other way, which gives a
            // small bounce. Limits are symmetric around zero.
            positionMomentum.x *= -0.1f;
        }
        if(transform.position.x < -cameraLimitX)
        {
            transform.position = new Vector3(-cameraLimitX, transform.position.y, transform.position.z);
            positionMomentum.x *= -0.1f;
        }
        if(transform.position.z > cameraLimitY)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, cameraLimitY);
            positionMomentum.z *= -0.1f;
        }
        if(transform.position.z < -cameraLimitY)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -cameraLimitY);
            positionMomentum.z *= -0.1f;
        }

        if (Input.GetMouseButtonUp(0))
        {
            onObject = false; //part of rotation implementation
            mouseDown = false;
        }
    }
}
