/*
 * Holds the id that FormationExporter saves, and in the editor draws a 1500-unit line from the
 * object along its rotated down direction.
 */
using UnityEngine;

public class FormationInfo : MonoBehaviour {

    public int FormationId;
	
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    void OnGUI()
    {
        
    }

    void OnDrawGizmos()
    {
        const float ArrowLength = 1500.0f;
        Vector3 ArrowEnd = transform.position + transform.rotation * Vector3.down * ArrowLength;
        Gizmos.DrawLine(transform.position, ArrowEnd);
    }
}
