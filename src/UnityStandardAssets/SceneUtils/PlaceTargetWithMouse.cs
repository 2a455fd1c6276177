using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        private void Update()
        {
            // Left mouse click
            if (Input.GetMouseButtonDown(0))
            {
                // Ray from the camera to the point clicked
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;
                // See if we hit anything
                if (Physics.Raycast(ray, out hit))
                {
                    // Set the target along the surface normal
                    this.transform.position = hit.point + hit.normal * surfaceOffset;

                    if (setTargetOn != null)
                    {
                        // By default SendMessage logs an error if setTargetOn has no SetTarget
                        // method.
                        setTargetOn.SendMessage("SetTarget", this.transform);
                    }
                }
            }
        }
    }
}
