/*
 * Raises tron at upSpeed per second while buttonpress has set the flag and buttonpressN has not
 * cleared it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlyUpScript : MonoBehaviour
{
    public bool buttonpressed;

    public Transform tron;

    public float upSpeed = 100f;
    

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(buttonpressed)
        {
            
            // The limit is checked before moving, so y can end a little above 75: starting from
            // 74.9, at 100 per second and a 0.02 s frame, it reaches 76.9.
            if (tron.localPosition.y < 75)
            {
                
                    tron.Translate(0, upSpeed * Time.deltaTime, 0);
                

            }
           
           
             
            
            
        }
    }

    public void buttonpress(BaseEventData args)
    {
        
        
        buttonpressed = true;
        
    }
    public void buttonpressN(BaseEventData args)
    {
       
       
        buttonpressed = false;
    }
}
