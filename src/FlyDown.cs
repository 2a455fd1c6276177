using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Moves tron down while the button is held, stopping above Floor or at local y -40.
/// </summary>
public class FlyDown : MonoBehaviour
{
    public bool buttonpressed;

    public Transform tron;

    public bool grounded;

    public float downSpeed = 100f;

    public float rayheight = 2f;

    public Transform groundCheck;

    int layer;
    // Start is called before the first frame update
    void Start()
    {
        layer = LayerMask.GetMask("Ground");
    }

    // Update is called once per frame
    void Update()
    {
        // Reset every frame so grounded only holds while the ray hits Floor this frame.
        grounded = false;

        RaycastHit hit;
       
        Ray ray = new Ray(tron.position, Vector3.down);

        Debug.DrawRay(tron.position, Vector3.down * rayheight);

        

        // Only the Ground layer is hit, so other colliders within rayheight do not block the Floor
        // check.
        if (Physics.Raycast(ray, out hit, rayheight, layer))
        {
            
            if (hit.collider.tag == "Floor")
            {
                grounded = true;
            }
        }
        
        
        if(buttonpressed)
        {
            // Lower limit on local height; tron stops once it is at or below -40.
            if (tron.localPosition.y > -40)
            {
                
                if (!grounded)
                {
                    tron.Translate(0, -downSpeed * Time.deltaTime, 0);
                }

                
                    
                
                
            }
        }
    }

    /// <summary>
    /// Pointer-down handler from an EventTrigger; buttonpressN is the matching release.
    /// </summary>
    public void buttonpress(BaseEventData args)
    {
       
        
        buttonpressed = true;
        
    }
    public void buttonpressN(BaseEventData args)
    {
       
        
        buttonpressed = false;
    }
}
