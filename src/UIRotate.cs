using UnityEngine;

/// <summary>
/// Turns the object by one degree about Z on every frame, so the speed depends on the frame rate.
/// </summary>
public class UIRotate : MonoBehaviour
{

    public Space rotateSpace;



    public UIRotate()
    {
    }






    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1), rotateSpace);
    }
}
