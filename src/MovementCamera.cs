using UnityEngine;

public class MovementCamera : MonoBehaviour
{
    public GameObject target;
    private Vector3 point;
    public float speedMove = 1;
    // Start is called before the first frame update
    void Start()
    {
        // The pivot is read once, so later moves of target do not shift the orbit.
        point = target.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Orbits about world up at 20 degrees per second times speedMove.
        transform.RotateAround(point, new Vector3(0.0f, 1, 0.0f), 20 * Time.deltaTime * speedMove);
    }
}
