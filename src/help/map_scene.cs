using UnityEngine;
using System;

// Does Unity's part for the scripts: builds the scene and runs its frames
public class map_scene
{
    // The scene's objects that the frames and the output use
    public GameObject grid;
    public GameObject lines;
    save_file saveFile;

    // Builds in code what the scene holds
    public map_scene()
    {
        // The scripts list and the input are static, so clearing them keeps a second scene, as
        // each test makes, from also running the first one's scripts.
        player_loop.clear();
        new GameObject("Main Camera").AddComponent<Camera>();
        grid = new GameObject("Grid");
        // A plain object stands for the dot prefab (its art is not needed)
        grid.AddComponent<grid_manager>().circle = new GameObject("circle");
        lines = new GameObject("Lines");
        lines.AddComponent<create_lines>();
        saveFile = new GameObject("Save").AddComponent<save_file>();
    }

    // Reads one frame: "left X Y", "right X Y", "move X Y", "screen W H" or "save"
    public void read_frame(string frame)
    {
        string[] words = frame.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line has no words and throws here.
        if (words[0] == "save")
        {
            // As the scene's Save button does
            saveFile.Save_Map(lines.transform);
            // No frame runs for a save.
            return;
        }
        int x = int.Parse(words[1]);
        int y = int.Parse(words[2]);
        if (words[0] == "screen")
        {
            Screen.width = x;
            Screen.height = y;
        }
        else
        {
            Input.mousePosition = new Vector3(x, y, 0);
            // Only the named button is held, so a move releases both. Holding left in two frames
            // running gives one press.
            Input.held[0] = words[0] == "left";
            Input.held[1] = words[0] == "right";
        }
        player_loop.frame();
    }

    static void Main()
    {
        map_scene map = new map_scene();
        string frame;
        while ((frame = Console.ReadLine()) != null)
        {
            map.read_frame(frame);
        }
        Console.WriteLine("dots: " + map.grid.transform.childCount);
        for (int i = 0; i < map.lines.transform.childCount; i++)
        {
            LineRenderer line = map.lines.transform.GetChild(i).GetComponent<LineRenderer>();
            Console.WriteLine("line: " + line.GetPosition(0).x + ":" + line.GetPosition(0).y + " -> " + line.GetPosition(1).x + ":" + line.GetPosition(1).y);
        }
    }
}
