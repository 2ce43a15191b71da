/*
 * Draws the chute's cords each frame as one grey LineRenderer path that runs from the anchor to
 * Cord0 and fans out from there to Cord1, Cord2 and Cord3.
 */
using UnityEngine;

public class ChuteSingle : MonoBehaviour
{
    private LineRenderer lineRenderer;

    public Transform CordAnchor;
    public Transform Cord0;
    public Transform Cord1;
    public Transform Cord2;
    public Transform Cord3;

    // Use this for initialization
    void Start ()
	{
        lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.transform.parent = transform;
        lineRenderer.material.color = new Color(0.3f, 0.3f, 0.3f, 1.0f);
        lineRenderer.SetWidth(0.02f, 0.02f);
        // Seven points: the anchor, then Cord0 revisited before each of Cord1, Cord2 and Cord3, so
        // the three cords share one junction.
        lineRenderer.SetVertexCount(7);
    }
	
	// Update is called once per frame
	void Update ()
	{
        Vector3 newCord = Cord0.position;

        // When Cord3 is below a height of 0.2, the shared junction is drawn 0.2 higher than Cord0.
        if (Cord3.position.y<0.2)
        { newCord.y += 0.2f; }

        lineRenderer.SetPosition(0, CordAnchor.position);
        lineRenderer.SetPosition(1, newCord);
        lineRenderer.SetPosition(2, Cord1.position);
        lineRenderer.SetPosition(3, newCord);
        lineRenderer.SetPosition(4, Cord2.position);
        lineRenderer.SetPosition(5, newCord);

        lineRenderer.SetPosition(6, Cord3.position);

        lineRenderer.transform.position = transform.position;

    }
}
