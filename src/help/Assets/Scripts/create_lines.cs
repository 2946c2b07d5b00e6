using UnityEngine;
using System.Collections.Generic;

public class create_lines : MonoBehaviour
{

    // The exact point that a line starts at
    Vector2 startPosition;
    // A reference to the line object
    LineRenderer currentLineRenderer;

    // Stores every line that was ever placed so another script can check them
    List<GameObject> lines = new List<GameObject>();

    /// <summary>
    /// Snaps to the nearest 0.2, the same step the grid dots use. For example, 1.13 becomes 5.65,
    /// then 6, then 1.2.
    /// </summary>
    Vector2 round(Vector2 vec)
    {
        return new Vector2( (Mathf.Round(vec.x*5))/5 , (Mathf.Round(vec.y*5))/5 );
    }

    /// <summary>
    /// A left press creates a new line. Holding the button keeps dragging that line's end point,
    /// which is snapped to the grid.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Get and round mouse pos
            startPosition = round(Camera.main.ScreenToWorldPoint(Input.mousePosition));

            //Instantiate the line
            GameObject obj = new GameObject("Line");
            obj.transform.parent = transform;
            currentLineRenderer = obj.AddComponent<LineRenderer>();
            currentLineRenderer.material = new Material(Shader.Find("Sprites/Default"));
            currentLineRenderer.startWidth = 0.03f;
            currentLineRenderer.endWidth = 0.03f;
            currentLineRenderer.startColor = Color.white;
            currentLineRenderer.endColor = Color.white;
            // Exactly two points, because the line script only reads indices 0 and 1.
            currentLineRenderer.positionCount = 2;
            currentLineRenderer.sortingLayerName = "Foreground";
            //Set both line points to the initial point because otherwise they will be at [0,0] 
            //This avoids false rendering
            currentLineRenderer.SetPosition(0, startPosition);
            currentLineRenderer.SetPosition(1, startPosition);
            //Apply line script to the line object
            obj.AddComponent<line>();
            //Add new line to the list (not very useful)
            lines.Add(obj);

        }
        //When the mouse is held down
        if (Input.GetMouseButton(0))
        {
            //If there is a line currently rendering
            if (currentLineRenderer != null)
            {
                // Get rounded mouse pos
                Vector2 endPosition = round(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                // Set the end position to the current mouse pos
                currentLineRenderer.SetPosition(1, endPosition);
            }
        }
    }
}
