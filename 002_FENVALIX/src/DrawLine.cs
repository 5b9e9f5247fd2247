/*
 * Each frame moves line1 to the parent's x and line2 to the parent's y, which sets both lines' z
 * to 0.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public GameObject line1;
    public GameObject line2;
    void Start()
    {
    }
    void Update()
    {
        line1.transform.position = new Vector3(transform.parent.position.x, line1.transform.position.y);
        line2.transform.position = new Vector3(line2.transform.position.x, transform.parent.position.y);
    }
}
