using UnityEngine;
using System;

public class grid_manager : MonoBehaviour
{
    
    [SerializeField] // Allows to be modified in the editor
    public GameObject circle;

    // Store the last screen size in game units
    double width;
    double height;
    // Store the new screen size in game units
    double new_width;
    double new_height;

    void Start()
    {
        //Get the screen width and height in game units
        width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        // This is the world x of the right screen edge. With the camera at the origin, it is half
        // the visible size, so -width..width spans the screen.
        height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        // Generate the dots (grid)
        GenerateGrid();
    }
    void Update()
    {
        // If the user changed the window size
        new_width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        new_height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
        // Sizes are compared after rounding to 0.2. Small resizes that round to the same value do
        // not rebuild the dots.
        if (Math.Round(new_width * 5) / 5 != width || Math.Round(new_height * 5) / 5 != height)
        {
            //Round to the nearest 0.2
            width = Math.Round(new_width * 5) /5;
            height = Math.Round(new_height * 5)/5;
            //Delete every dot so it can be regenerated in the correct pos
            for (int i = transform.childCount-1; i >=0; i--)
            {
                // Destroy takes effect at the end of the frame. The old dots still exist while
                // GenerateGrid adds the new ones.
                Transform child = transform.GetChild(i);
                Destroy(child.gameObject);
            }
            //Generate the grid again with the fixed size
            GenerateGrid();

        }
    }


    /// <summary>
    /// The upper bound is exclusive. With width 1.0, the columns are -1.0, -0.8 … 0.8, which is 10
    /// columns. Summing 0.2f can drift and add or drop an edge column.
    /// </summary>
    void GenerateGrid()
    {
        // From -width to width add 0.2 (so they are all at a distance of 0.2 from each other)
        for (float x = -(float)width; x < (float)width; x += 0.2f)
        {

            // From -height to height add 0.2 (so they are all at a distance of 0.2 from each other)
            for (float y = -(float)height; y < (float)height; y += 0.2f)
            {
                //Instantiate a dot at the correct pos parented to Grid
                GameObject dot = Instantiate(circle, new Vector3(x, y, 3), Quaternion.identity);
                dot.transform.parent = transform;
            }
        }

        
    }

}
