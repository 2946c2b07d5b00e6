/*
 * Feeds text frames through map_scene and checks the dot grid, the drawn and erased lines and the
 * saved file.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

// Tests of the editor, run through the scene as map_scene builds it
public class map_scene_tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from a freshly cleared scene.
    /// </summary>
    map_scene map = new map_scene();

    void frames(params string[] lines)
    {
        foreach (string line in lines)
        {
            map.read_frame(line);
        }
    }

    [Fact]
    public void dot_grid_covers_the_screen_and_follows_its_size()
    {
        Transform grid = map.grid.transform;
        float[] xs() => Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).position.x).Distinct().ToArray();
        frames("move 0 0");
        Assert.Equal(3417, grid.childCount);
        float[] first = xs();
        // At 800 by 600 the half-width is 400*10/600≈6.67 world units; at 1000 wide it is 8.33.
        Assert.Equal(-6.6f, first.Min(), 4);
        Assert.Equal(0.2f, first[1] - first[0], 4);
        frames("screen 1000 600", "move 0 0");
        Assert.Equal(4335, grid.childCount);
        Assert.Equal(-8.4f, xs().Min(), 4);
    }

    [Fact]
    public void drawing_snaps_both_ends_to_the_grid()
    {
        // Pixel 481,341 is about (1.35, 0.68) in world units; the nearest 0.2 step points are
        // (1.4, 0.6).
        frames("left 400 300", "left 481 341", "move 481 341");
        Assert.Equal(1, map.lines.transform.childCount);
        LineRenderer line = map.lines.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(new Vector3(0, 0, 0), line.GetPosition(0));
        Assert.Equal(new Vector3(1.4f, 0.6f, 0), line.GetPosition(1));
    }

    [Fact]
    public void right_button_erases_only_near_the_segment()
    {
        // The segment runs (0,0) to (2,0); 580,300 is (3,0), past its end, and 460,303 is (1,
        // 0.05).
        frames("left 400 300", "left 520 300", "move 520 300", "right 580 300");
        Assert.Equal(1, map.lines.transform.childCount);
        frames("right 460 303");
        Assert.Equal(0, map.lines.transform.childCount);
    }

    [Fact]
    public void save_writes_a_row_per_drawn_line()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("HOME", home);
        // Ends (0,0) and (2,-1) are written times 100; the lone click at 100,100 adds no row.
        frames("left 400 300", "left 520 240", "move 520 240", "left 100 100", "move 100 100", "save");
        Assert.Equal("0:0;200:-100\n", File.ReadAllText(Path.Combine(home, "raycast maps", "map.crm")));
    }
}
