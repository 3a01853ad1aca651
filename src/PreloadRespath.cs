/*
 * Holds two string lists: resource paths to preload and scene names.
 */
using System.Collections.Generic;
using UnityEngine;

public class PreloadRespath
{
    public List<string> Preloadpaths = new List<string>();
	public List<string> BuildSences  = new List<string>();    
}
