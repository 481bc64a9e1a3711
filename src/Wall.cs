/*
 * Shows the wall's BoxCollider2D as a half-transparent orange box in the editor.
 */
using UnityEngine;

public class Wall : MonoBehaviour {

    void OnDrawGizmos()
    {
        // With this matrix, the cube drawn at local origin follows the object's position, rotation
        // and scale.
        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
        Gizmos.color = new Color(1.0f, 0.5f, 0, 0.5f);
        Gizmos.DrawCube(Vector3.zero, GetComponent<BoxCollider2D>().size);
    }
}
