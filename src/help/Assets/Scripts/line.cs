using UnityEngine;

public class line : MonoBehaviour
{


    // Reference to the lineRenderer (which is in the object)
    LineRenderer lineRenderer;
    //Reference to the edgeCollider (which is NOT in the object so it has to be instantiated)
    EdgeCollider2D edgeCollider;

    //How near must be the red cursor (right click) with the line for it to get deleted
    public float clickThreshold = 0.1f;

    // Start is called once, immediately after the instantiation of the object
    void Start()
    {
        //Get the unity component
        lineRenderer = GetComponent<LineRenderer>();
        //Instantiate the empty reference object to the EdgeCollider 
        edgeCollider = gameObject.AddComponent<EdgeCollider2D>();    
    }

    /// <summary>
    /// The collider is rebuilt every frame because create_lines keeps moving point 1 while the
    /// mouse is dragged.
    /// </summary>
    void Update()
    {
        // The collider should be a 2D vector array (the line points). The line start and end points is stored in lineRenderer
        edgeCollider.points = new Vector2[]
        {
            lineRenderer.GetPosition(0), lineRenderer.GetPosition(1),
        };

        // Check if the right mouse button is pressed
        if (Input.GetMouseButton(1))
        {
            //Get the mouse pos
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            //If the edgeCollider is defined
            if (edgeCollider != null)
            {
                //Create a vector2 array for it
                Vector2[] points = edgeCollider.points;

                // Iterate over the line points
                for (int i = 0; i < points.Length - 1; i++)
                {
                    // Get the pos of each line and transform it so that it is in the same space as the mousePos
                    Vector2 lineStart = transform.TransformPoint(points[i]);
                    Vector2 lineEnd = transform.TransformPoint(points[i + 1]);

                    float distance = DistancePointLineSegment(mousePos, lineStart, lineEnd);
                    //If its in range delete the line
                    if (distance <= clickThreshold)
                    {
                        // Destroy is deferred, so return stops further checks this frame. Holding
                        // the right button removes every line the cursor passes near.
                        Destroy(gameObject);
                        return;
                    }
                }
            }
        }

    }

    // Function to calculate the distance from the mouse point to the line
    float DistancePointLineSegment(Vector2 point, Vector2 linePoint1, Vector2 linePoint2)
    {
        // This is the distance to the nearest point of the segment, not the infinite line. For
        // (0,0)-(2,0), point (1,0.05) gives t=0.5 and distance 0.05. Point (3,0) clamps t to 1 and
        // gives distance 1.
        Vector2 line = linePoint2 - linePoint1;
        float magnitude = line.magnitude;

        // A click without a drag leaves both points equal. Dividing by a zero length would fail,
        // so the start point is used instead.
        if (magnitude < 0.0001f)
        {
            return Vector2.Distance(point, linePoint1);
        }

        float t = Mathf.Clamp01(Vector2.Dot(point - linePoint1, line) / (magnitude * magnitude));
        Vector2 projection = linePoint1 + t * line;

        return Vector2.Distance(point, projection);
    }

}
