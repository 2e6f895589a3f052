/*
 * Switches between an orbiting main camera and a second free camera with the Space key. Start
 * places the free camera at the main camera and records the main camera's distance to the look-at
 * target. Each Update reads input, pulls the main camera back to that distance from the target,
 * pins its height at 15, and then enables whichever camera MoveAllowed selects.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    private float distanceToLookAt;
    public GameObject Kamera;

    // Start is called before the first frame update
    void Start()
    {
        Kamera.transform.position = MainKamera.transform.position;

        distanceToLookAt = Vector3.Distance(MainKamera.transform.position, CameraLookAt.transform.position);

    }

    // Update is called once per frame
    void Update()
    {
        KameraMovement();

        // Rescales the offset from the target to the recorded distance: with the target at the
        // origin, distance 10 and the camera at (0,15,-20), the camera moves to (0,6,-8) here and
        // to (0,15,-8) on the next line.
        MainKamera.transform.position = (MainKamera.transform.position - CameraLookAt.transform.position).normalized * distanceToLookAt + CameraLookAt.transform.position;

        MainKamera.transform.position = new Vector3(MainKamera.transform.position.x, 15, MainKamera.transform.position.z);


        if (MoveAllowed == true)
        {
            MainKamera.SetActive(false);
            Kamera.SetActive(true);
        }

        else
        {
            MainKamera.SetActive(true);
            Kamera.SetActive(false);
        }
    }

    public float speed = 10f;

    public float Horizontal;
    public float Vertical;
    public GameObject MainKamera;
    public bool MoveAllowed = false;

    public Rigidbody kamerarb;
    public GameObject CameraLookAt;
    public Rigidbody MainKamerarb;


    public void KameraMovement()
    {

        Kamera.transform.TransformDirection(new Vector3(0, 0, 1));
        Kamera.transform.TransformDirection(new Vector3(0, -1, 0));

        Horizontal = Input.GetAxis("Horizontal");
        Vertical = Input.GetAxis("Vertical");

        if (MoveAllowed == false)
        {
            // GetKeyDown is true only on the frame of the press, so one press flips MoveAllowed
            // once.
            if (Input.GetKeyDown(KeyCode.Space))
            {                
                MoveAllowed = true;
                MainKamera.gameObject.SetActive(false);
            }
        }

        else
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                MoveAllowed = false;
                MainKamera.gameObject.SetActive(true);
            }
        }  

        if(MoveAllowed == false)
        {
            MainKamera.transform.LookAt(CameraLookAt.transform);
            if (Mathf.Abs(Horizontal) > 0)
            {
                Debug.Log("ide w prawo");
                // Pushes the camera sideways along its own right vector. Together with LookAt and
                // the distance correction in Update, this circles the target; Horizontal 1 with
                // speed 10 gives 10 units per second.
                MainKamerarb.velocity = MainKamera.transform.right * Horizontal * speed;
            }
        }
        
    }

    

}
