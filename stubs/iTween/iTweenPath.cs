// Stand-in for the iTween plug-in's iTweenPath: a named list of nodes placed in the scene, found by name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath found = Object.FindObjectsOfType(typeof(iTweenPath)).Cast<iTweenPath>().FirstOrDefault(p => p.pathName == requestedName);
        return found == null ? null : found.nodes.ToArray();
    }
}
