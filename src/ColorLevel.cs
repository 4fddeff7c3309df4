/*
 * Stores one level's colors by name under an id. AddColor replaces an existing name, and GetColor
 * throws for a name never added, which HasColor can check first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorLevel : Social.BaseEntry
{
    private Dictionary<string, Color> _colors;

    public ColorLevel(string towerLevelIn) : base(towerLevelIn)
	{
        _colors = new Dictionary<string, Color>();
    }

    public void AddColor(string colorName, Color color)
	{
        _colors[colorName] = color;
    }

    public bool HasColor(string colorName)
	{
        return _colors.ContainsKey(colorName);
    }

    public Color GetColor(string colorName)
	{
        return _colors[colorName];
    }
}
