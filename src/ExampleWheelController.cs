using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    // NOTE: This script is for the demo only and is optional. It's just here to create some random motion vectors for the demo.

    public float acceleration;
    public Renderer motionVectorRenderer;
    private static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    Rigidbody m_Rigidbody;
    
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        
        // Increase Max Angular Speed so we can really spin the wheels
        m_Rigidbody.maxAngularVelocity = 100;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f,0,0) * acceleration, ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(1f,0,0) * acceleration, ForceMode.Acceleration);

        // Spin is scaled by 1/100 with its sign flipped. For example, -40 rad/s gives 0.4, which
        // the clamp below caps at 0.25.
        var amount = -m_Rigidbody.angularVelocity.x/100;
        
        if (motionVectorRenderer) {
            // Beyond 25 rad/s either way the shader value no longer changes.
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(amount, -0.25f, 0.25f));
        }
    }
}
