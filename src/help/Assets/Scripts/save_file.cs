using UnityEngine;
using System;
using System.IO;

public class save_file : MonoBehaviour
{
    /// <summary>
    /// Writes one row per child as "x0:y0;x1:y1" in units of 0.01. For example, (0.2,-0.4)-(1,0) is
    /// written as "20:-40;100:0".
    /// </summary>
    public void Save_Map(Transform parentTransform)
    {
        //Get the number of lines that were placed before line destruction
        int lineNumber = parentTransform.childCount;

        
        string fileContents = "";

        //Get the lines and modify the string essentially turning it into a new row where its like (x0:y0;x1:y);
        for (int i = 0; i < lineNumber; i++)
        {
            // Every child of parentTransform must carry a LineRenderer.
            LineRenderer line = parentTransform.GetChild(i).GetComponent<LineRenderer>();
            

            //Dont store lines that are deleted but never rerendered (XD)
            if (Vector2.Distance(line.GetPosition(0), line.GetPosition(1)) != 0)
            {
                fileContents += (line.GetPosition(0).x*100).ToString() + ":" + (line.GetPosition(0).y * 100).ToString() + ";" + (line.GetPosition(1).x * 100).ToString() + ":" + (line.GetPosition(1).y * 100).ToString() + "\n";
            }
        }



        //Create the file in the user profile folder (create the folders)
        string path = Path.Combine(Environment.GetFolderPath(
                                Environment.SpecialFolder.UserProfile), "raycast maps");
        Directory.CreateDirectory(path);
        path = Path.Combine(path, "map.crm");
        // Each save overwrites the previous map.crm.
        System.IO.File.WriteAllText(path, fileContents);
    }
}
