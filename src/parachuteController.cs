/*
 * Controls a skydiving player. Pressing P deploys the parachute once: it plays the deploy
 * animation and turns gravity off. After 1.75 seconds it shows the canopy, tweens the camera to a
 * reference pose and raises drag, and 0.3 seconds later it restores gravity. Every frame it flags
 * mission failure below height 200 without a parachute, or landing below 120 with one. It also
 * maps the Vertical1 and Horizontal1 axes to an animation blend value, drag and yaw.
 */
using ControlFreak2;
using UnityEngine;

public class parachuteController : MonoBehaviour
{
    public Transform Player;
    public Animator Anim;
    public Rigidbody rb;
    public GameObject Parachute;
    bool parachuteIsOpened;
    public GameObject camera;
    public GameObject paraReference;
    bool deployed;
    float changeAnimation;
    // Start is called before the first frame update
    void Start()
    {
        deployed = false;
        parachuteIsOpened = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The animator receives the value computed in the previous frame.
        Anim.SetFloat("vertical", changeAnimation);
        if (CF2Input.GetKeyDown(KeyCode.P) && deployed == false)
       {
            // This is set at the key press, before the canopy appears, so the failure check stops
            // at once.
            parachuteIsOpened = true;
            Anim.SetBool("Deploy", true);
            deployed = true;
            rb.useGravity = false;
            
            Invoke("openParachute", 1.75f);

        }
        if (parachuteIsOpened == false)
        {
           
            if (transform.position.y < 200)
            {
                gameplaymanager.missionFailedFlag = true;
            }

        }
        if (parachuteIsOpened == true)
        {


            if (transform.position.y < 120)
            {
                gameplaymanager.landingFlag = true;
            }
        }

        if (CF2Input.GetAxis("Vertical1") > 0)
        {


            // The value rises 0.03 per frame with no upper cap. The fall stops only after it drops
            // below -1: starting from 0, the 34th step leaves it near -1.02.
            changeAnimation += 0.03f;
            if (deployed == false)
            {
                // Before deployment, pushing forward lowers drag for a faster dive. After
                // deployment, drag stays as openParachute set it.
                rb.drag = 0.25f;
                rb.angularDrag = 0.25f;
            }
            
                               

        }
        else
        {
            if(changeAnimation > -1)
            {
                changeAnimation -= 0.03f;
            }
            
            if (deployed == false)
            {
                rb.drag = 1f;
                  rb.angularDrag = 1f;
            }
           

        }

        if (CF2Input.GetAxis("Horizontal1") == 1)
        {
            // Yaw turns by twice the axis value in degrees each frame, around the local up axis.
            transform.Rotate(new Vector3(0, 1, 0), CF2Input.GetAxis("Horizontal1") * 2);
                     
        }
        else if (CF2Input.GetAxis("Horizontal1") == -1)
        {
            transform.Rotate(new Vector3(0, 1, 0), CF2Input.GetAxis("Horizontal1") * 2);
          
        }
        else
        {

            transform.Rotate(new Vector3(0, 1, 0), CF2Input.GetAxis("Horizontal1") * 2);

        }
    }
    public void openParachute()
    {
        Parachute.SetActive(true);

        LeanTween.move(camera, paraReference.transform.position, 0.2f);
        LeanTween.rotate(camera, paraReference.transform.rotation.eulerAngles, 0.5f);
        LeanTween.scale(Parachute, new Vector3(1, 1, 1), 0.2f);

        rb.drag = 0.75f;
        rb.angularDrag = 0.75f;

        Invoke("rortateCam", 0.3f);
    }

    public void rortateCam()
    { 
      
      // Gravity returns with the raised drag from openParachute still in place.
      rb.useGravity = true;
    }
}
