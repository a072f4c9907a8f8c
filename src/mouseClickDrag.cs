using UnityEngine;

/// <summary>
/// Turns the cell to face the last point where it was dragged.
/// </summary>
public class mouseClickDrag : MonoBehaviour {
    
    public float rotationSpeed;
    private float step;

    private Vector3 targetDirection, newDirection, mousePosition;

    private void Update()
    {
        //below makes cells point towards cursor
        if (mousePosition != Vector3.zero)
        {
            targetDirection = mousePosition - transform.position;
            // RotateTowards takes radians, so the degrees-per-second speed is converted. The 1f
            // lets the vector's length change freely.
            step = Mathf.Deg2Rad * rotationSpeed * Time.deltaTime;
            newDirection = Vector3.RotateTowards(transform.forward, targetDirection, step, 1f);
            transform.rotation = Quaternion.LookRotation(newDirection);
        }
    }

    private void OnMouseDrag()
    {
        //gets mouse position coords
        mousePosition = Input.mousePosition;
        // Sets the depth from the camera at which the cursor is placed in the world.
        mousePosition.z = 30;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition); //save coords in world space so cells know where the cursor is
    }
}
